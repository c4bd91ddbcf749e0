// Stand-in for Unity's ParticleSystem (Play, Emit, Get/SetParticles, the modules the game uses),
// ParticleSystemRenderer, ParticleSystemForceField and ParticleCollisionEvent: they keep
// the values set on them; nothing is simulated or drawn. Emit adds still particles at the system's position.
// Modules are small classes that belong to their system (copied when an Instantiate'd system first reads them).
// Not the game.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemScalingMode { Hierarchy, Local, Shape }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Only a constant is held. Unity's MinMaxCurve also carries a mode, curves and a min/max
        /// constant pair, none of which exist here.
        /// </summary>
        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }
        /// <summary>
        /// Only a position is kept. Unity's Particle also has velocity, lifetime, size, color and
        /// more.
        /// </summary>
        public struct Particle
        {
            public Vector3 position;
        }

        public class Module
        {
            internal ParticleSystem ps;
            internal Module Copy() { return (Module)MemberwiseClone(); }
        }
        public class MainModule : Module
        {
            public int maxParticles = 1000;
            public ParticleSystemScalingMode scalingMode = ParticleSystemScalingMode.Local;
        }
        public class EmissionModule : Module
        {
            public MinMaxCurve rateOverTime = 10f;
            public float rateOverTimeMultiplier { get { return rateOverTime.constant; } set { rateOverTime.constant = value; } }
        }
        public class CollisionModule : Module { }
        public class VelocityOverLifetimeModule : Module
        {
            public MinMaxCurve speedModifier = 1f;
        }
        public class NoiseModule : Module
        {
            public float frequency = 0.5f;
        }

        MainModule _main;
        EmissionModule _emission;
        CollisionModule _collision;
        VelocityOverLifetimeModule _velocityOverLifetime;
        NoiseModule _noise;
        List<Particle> particles = new List<Particle>();
        bool playing, paused;

        T M<T>(ref T m) where T : Module, new()
        {
            if (m == null || m.ps != this) { m = m == null ? new T() : (T)m.Copy(); m.ps = this; }
            return m;
        }
        public MainModule main { get { return M(ref _main); } }
        public EmissionModule emission { get { return M(ref _emission); } }
        public CollisionModule collision { get { return M(ref _collision); } }
        public VelocityOverLifetimeModule velocityOverLifetime { get { return M(ref _velocityOverLifetime); } }
        public NoiseModule noise { get { return M(ref _noise); } }

        public bool isPlaying { get { return playing && !paused; } }
        public int particleCount { get { return particles.Count; } }

        ParticleSystem[] Systems(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }
        public void Play(bool withChildren = true) { foreach (ParticleSystem p in Systems(withChildren)) { p.playing = true; p.paused = false; } }
        public void Emit(int count)
        {
            for (int i = 0; i < count && particles.Count < main.maxParticles; i++)
                particles.Add(new Particle { position = transform.position });
        }
        public int GetParticles(Particle[] particles)
        {
            int n = Mathf.Min(particles.Length, this.particles.Count);
            this.particles.CopyTo(0, particles, 0, n);
            return n;
        }
        public void SetParticles(Particle[] particles, int size)
        {
            this.particles.Clear();
            for (int i = 0; i < size && i < particles.Length; i++) this.particles.Add(particles[i]);
        }
    }

    public class ParticleSystemRenderer : Renderer { }

    public class ParticleSystemForceField : Behaviour { }

    /// <summary>
    /// This struct is empty here. Unity's ParticleCollisionEvent reports the intersection point,
    /// the normal, the velocity and the collider that was hit.
    /// </summary>
    public struct ParticleCollisionEvent { }
}
