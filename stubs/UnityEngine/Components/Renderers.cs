// Stand-in for Unity's renderers, MeshFilter and the legacy particle components: nothing is drawn.
// They hold what the scripts and tweens set (enabled, the material and its colour, the shared mesh,
// the emit flag and velocity); Emit only counts the bursts asked for.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material materialValue;

        public bool enabled { get; set; } = true;

        /// <summary>This renderer's own material, made on first use as Unity instances it.</summary>
        public Material material
        {
            get
            {
                if (materialValue == null || materialValue.instanceOf != this)
                {
                    Material shared = materialValue;
                    string instanceName = shared == null ? "Default-Material" : shared.name + " (Instance)";
                    materialValue = new Material(instanceName) { instanceOf = this };
                    if (shared != null) materialValue.color = shared.color;
                }
                return materialValue;
            }
        }
    }

    public sealed class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public sealed class ParticleRenderer : Renderer { }

    public class ParticleEmitter : Component
    {
        internal int bursts;

        public bool emit { get; set; } = true;
        public Vector3 localVelocity { get; set; }

        /// <summary>A burst of particles; nothing is drawn, so it is only counted.</summary>
        public void Emit() { bursts++; }
    }

    public sealed class EllipsoidParticleEmitter : ParticleEmitter { }
}
