// Stand-in for Unity's ParticleSystem (Play/Stop/Clear/Emit, particle lists, the modules the game uses),
// ParticleSystemRenderer, ParticleSystemForceField, ParticleCollisionEvent and ParticlePhysicsExtensions: they keep
// the values set on them; nothing is simulated or drawn. Emit adds still particles at the system's position.
// Modules are small classes that belong to their system (copied when an Instantiate'd system first reads them).
// Not Unity's: ParticleSystem.queuedCollisionEvents, filled by the host, is what GetCollisionEvents returns. Not the game.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemScalingMode { Hierarchy, Local, Shape }
    public enum ParticleSystemSimulationSpace { Local, World, Custom }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }

    public class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public float constant, constantMin, constantMax;
            public MinMaxCurve(float constant) { this.constant = constantMax = constant; constantMin = 0f; }
            public MinMaxCurve(float min, float max) { constant = constantMax = max; constantMin = min; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }
        public struct MinMaxGradient
        {
            public Color color, colorMin, colorMax;
            public MinMaxGradient(Color color) { this.color = colorMax = color; colorMin = color; }
            public MinMaxGradient(Color min, Color max) { color = colorMax = max; colorMin = min; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }
        public struct Particle
        {
            public Vector3 position, velocity;
            public float startSize, remainingLifetime, startLifetime;
        }

        public class Module
        {
            internal ParticleSystem ps;
            internal Module Copy() { return (Module)MemberwiseClone(); }
        }
        public class MainModule : Module
        {
            public float duration = 5f, simulationSpeed = 1f;
            public bool loop = true, playOnAwake = true;
            public int maxParticles = 1000;
            public MinMaxCurve startLifetime = 5f, startSpeed = 5f, startSize = 1f, startRotation, gravityModifier;
            public MinMaxGradient startColor = Color.white;
            public ParticleSystemScalingMode scalingMode = ParticleSystemScalingMode.Local;
            public ParticleSystemSimulationSpace simulationSpace;
            public float startSizeMultiplier { get { return startSize.constant; } set { startSize.constant = value; } }
            public float startSpeedMultiplier { get { return startSpeed.constant; } set { startSpeed.constant = value; } }
            public float startLifetimeMultiplier { get { return startLifetime.constant; } set { startLifetime.constant = value; } }
        }
        public class EmissionModule : Module
        {
            public bool enabled = true;
            public MinMaxCurve rateOverTime = 10f, rateOverDistance;
            public float rateOverTimeMultiplier { get { return rateOverTime.constant; } set { rateOverTime.constant = value; } }
        }
        public class ShapeModule : Module
        {
            public bool enabled = true;
            public float radius = 1f, angle = 25f;
            public Vector3 position, rotation, scale = Vector3.one;
        }
        public class CollisionModule : Module
        {
            public bool enabled, sendCollisionMessages;
            public LayerMask collidesWith = -1;
            public MinMaxCurve bounce = 1f, dampen, lifetimeLoss;
        }
        public class VelocityOverLifetimeModule : Module
        {
            public bool enabled;
            public MinMaxCurve x, y, z, speedModifier = 1f;
            public float speedModifierMultiplier { get { return speedModifier.constant; } set { speedModifier.constant = value; } }
        }
        public class NoiseModule : Module
        {
            public bool enabled;
            public MinMaxCurve strength = 1f, scrollSpeed;
            public float frequency = 0.5f;
            public float strengthMultiplier { get { return strength.constant; } set { strength.constant = value; } }
        }
        public class ExternalForcesModule : Module
        {
            public bool enabled;
            public float multiplier = 1f;
            public int influenceCount { get { return ps.influences.Count; } }
            public void AddInfluence(ParticleSystemForceField field) { ps.influences.Add(field); }
            public void RemoveInfluence(ParticleSystemForceField field) { ps.influences.Remove(field); }
            public void RemoveAllInfluences() { ps.influences.Clear(); }
            public ParticleSystemForceField GetInfluence(int index) { return ps.influences[index]; }
        }

        MainModule _main;
        EmissionModule _emission;
        ShapeModule _shape;
        CollisionModule _collision;
        VelocityOverLifetimeModule _velocityOverLifetime;
        NoiseModule _noise;
        ExternalForcesModule _externalForces;
        List<ParticleSystemForceField> influences = new List<ParticleSystemForceField>();
        List<Particle> particles = new List<Particle>();
        bool playing, paused;
        public List<ParticleCollisionEvent> queuedCollisionEvents = new List<ParticleCollisionEvent>();

        T M<T>(ref T m) where T : Module, new()
        {
            if (m == null || m.ps != this) { m = m == null ? new T() : (T)m.Copy(); m.ps = this; }
            return m;
        }
        public MainModule main { get { return M(ref _main); } }
        public EmissionModule emission { get { return M(ref _emission); } }
        public ShapeModule shape { get { return M(ref _shape); } }
        public CollisionModule collision { get { return M(ref _collision); } }
        public VelocityOverLifetimeModule velocityOverLifetime { get { return M(ref _velocityOverLifetime); } }
        public NoiseModule noise { get { return M(ref _noise); } }
        public ExternalForcesModule externalForces { get { return M(ref _externalForces); } }

        public bool isPlaying { get { return playing && !paused; } }
        public bool isPaused { get { return paused; } }
        public bool isStopped { get { return !playing && !paused; } }
        public bool isEmitting { get { return isPlaying; } }
        public int particleCount { get { return particles.Count; } }

        ParticleSystem[] Systems(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }
        public void Play(bool withChildren = true) { foreach (ParticleSystem p in Systems(withChildren)) { p.playing = true; p.paused = false; } }
        public void Pause(bool withChildren = true) { foreach (ParticleSystem p in Systems(withChildren)) if (p.playing) { p.playing = false; p.paused = true; } }
        public void Stop(bool withChildren = true, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting)
        {
            foreach (ParticleSystem p in Systems(withChildren))
            {
                p.playing = p.paused = false;
                if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear) p.particles.Clear();
            }
        }
        public void Clear(bool withChildren = true) { foreach (ParticleSystem p in Systems(withChildren)) p.particles.Clear(); }
        public void Emit(int count)
        {
            for (int i = 0; i < count && particles.Count < main.maxParticles; i++)
                particles.Add(new Particle { position = transform.position, startSize = main.startSize.constant, startLifetime = main.startLifetime.constant, remainingLifetime = main.startLifetime.constant });
        }
        public int GetParticles(Particle[] particles)
        {
            int n = Mathf.Min(particles.Length, this.particles.Count);
            this.particles.CopyTo(0, particles, 0, n);
            return n;
        }
        public void SetParticles(Particle[] particles) { SetParticles(particles, particles.Length); }
        public void SetParticles(Particle[] particles, int size)
        {
            this.particles.Clear();
            for (int i = 0; i < size && i < particles.Length; i++) this.particles.Add(particles[i]);
        }
    }

    public class ParticleSystemRenderer : Renderer { }

    public class ParticleSystemForceField : Behaviour
    {
        public float startRange, endRange = 1f;
        public ParticleSystem.MinMaxCurve gravity;
    }

    public struct ParticleCollisionEvent
    {
        public Vector3 intersection, normal, velocity;
        public Component colliderComponent;
    }

    public static class ParticlePhysicsExtensions
    {
        // the events the host queued on ps whose collider is on go (or that name no collider)
        public static int GetCollisionEvents(this ParticleSystem ps, GameObject go, List<ParticleCollisionEvent> collisionEvents)
        {
            collisionEvents.Clear();
            foreach (ParticleCollisionEvent e in ps.queuedCollisionEvents)
                if (e.colliderComponent == null || e.colliderComponent.gameObject == go) collisionEvents.Add(e);
            return collisionEvents.Count;
        }
    }
}
