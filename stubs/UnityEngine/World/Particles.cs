// Stand-in for Unity's particle system: it holds its play state, modules and any particles set on it; it emits and simulates nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		MinMaxCurve size = 1f, lifetime = 5f, speed = 5f, rate = 10f;
		Particle[] particles = new Particle[0];

		public struct MinMaxCurve
		{
			public float constant { get; set; }
			public MinMaxCurve(float constant) { this.constant = constant; }
			public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
		}

		public struct Particle
		{
			public Vector3 position { get; set; }
		}

		// A handle on its system, as in Unity: writes through a copy reach the system.
		public struct MainModule
		{
			readonly ParticleSystem ps;
			internal MainModule(ParticleSystem ps) { this.ps = ps; }
			/// <summary>
			/// Accepted at any time here; Unity rejects a duration change with an error while the
			/// system is playing.
			/// </summary>
			public float duration { get => ps.duration; set => ps.duration = value; }
			public MinMaxCurve startSize { get => ps.size; set => ps.size = value; }
			public MinMaxCurve startLifetime { get => ps.lifetime; set => ps.lifetime = value; }
			public MinMaxCurve startSpeed { get => ps.speed; set => ps.speed = value; }
		}

		public struct EmissionModule
		{
			readonly ParticleSystem ps;
			internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
			public MinMaxCurve rateOverTime { get => ps.rate; set => ps.rate = value; }
		}

		public MainModule main => new MainModule(this);
		public EmissionModule emission => new EmissionModule(this);
		internal float duration = 5f;
		public float startSize { get => size.constant; set => size = value; }
		public float startLifetime { get => lifetime.constant; set => lifetime = value; }
		public float emissionRate { get => rate.constant; set => rate = value; }
		public int maxParticles { get; set; } = 1000;
		public int particleCount => particles.Length;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Only this system changes state; Unity's Play, Stop and Clear also reach child systems by
		/// default.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Clear() => particles = new Particle[0];
		public int GetParticles(Particle[] particles)
		{
			int n = Math.Min(particles.Length, this.particles.Length);
			Array.Copy(this.particles, particles, n);
			return n;
		}
		public void SetParticles(Particle[] particles, int size)
		{
			this.particles = new Particle[Mathf.Clamp(size, 0, Math.Min(particles.Length, maxParticles))];
			Array.Copy(particles, this.particles, this.particles.Length);
		}
	}

	public struct ParticleCollisionEvent
	{
		public Vector3 intersection { get; internal set; }
	}

	public static class ParticlePhysicsExtensions
	{
		// No particle moves, so none collides.
		public static int GetCollisionEvents(this ParticleSystem ps, GameObject go, List<ParticleCollisionEvent> collisionEvents)
		{
			collisionEvents.Clear();
			return 0;
		}
	}
}
