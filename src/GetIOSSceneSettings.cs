/*
 * Two plain data holders: SceneSettings groups terrain, detail and tree rendering values with an
 * initialized flag; AmbientParticleSettings holds size and emission ranges.
 */
using UnityEngine;

public class SceneSettings
{
    public bool sceneInitialized;
    public float  detailObjectDistance;
    public float  detailObjectDensity;
    public float  treeDistance;
    public float  nearTerrainPixelError;
    public float  terrainTreesBillboardStart;
    public int   maxMeshTrees;
    public int   heightmapMaximumLOD;
}
class AmbientParticleSettings
{
    public float minSize;
    public float maxSize;
    public float minEmission;
    public float maxEmission;
}
