/*
 * Lists seven alignment values, None among them, inside the HWRcomponent namespace.
 */
namespace HWRcomponent{
		public enum Alignment{None, LeftTop, RightTop, LeftBot, RightBot, MiddleTop, MiddleBot};
}
