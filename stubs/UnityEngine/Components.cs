// Stand-in for the Unity engine's components and value types that the game's scripts use
// (Animation, GUIText, GUITexture, Renderer, AudioSource, Collider, Vector3, Color, ...):
// the members they call, and a one-line state for the scene player's show command.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// one named clip: a playing state's time moves by speed x deltaTime each frame and, at either
	// end, it stops and rewinds to 0
	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public float time;
		public float length;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name]
		{
			get { return states.Find(state => state.name == name); }
		}

		// the first clip added is the default one that Play plays
		public void AddClip(string name, float length)
		{
			AnimationState state = new AnimationState();
			state.name = name;
			state.length = length;
			states.Add(state);
		}

		public void Play()
		{
			states[0].playing = true;
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState state in states)
			{
				if (state.playing)
				{
					state.time += state.speed * deltaTime;
					if (state.time >= state.length || state.time <= 0)
					{
						state.playing = false;
						state.time = 0;
					}
				}
			}
		}

		public override string ToString()
		{
			AnimationState state = states[0];
			return "Animation " + state.name + " speed " + state.speed + " time " + state.time.ToString("0.##") + (state.playing ? " playing" : "");
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;

		public override string ToString()
		{
			return "GUIText \"" + text + "\" size " + fontSize;
		}
	}

	public class Texture : Object
	{
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;

		public override string ToString()
		{
			return "GUITexture " + (texture ? texture.name : "none");
		}
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		public override string ToString()
		{
			return "Renderer " + material.color;
		}
	}

	// there is no sound device: a sound that plays is printed
	public class AudioSource : Behaviour
	{
		public void Play()
		{
			Console.WriteLine("sound " + name);
		}
	}

	public class Collider : Component
	{
	}

	public class Mesh : Object
	{
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 normalized
		{
			get
			{
				float length = (float)Math.Sqrt(x * x + y * y + z * z);
				return length > 0 ? new Vector3(x / length, y / length, z / length) : this;
			}
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString()
		{
			return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")";
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public override string ToString()
		{
			return "RGB(" + r.ToString("0.##") + ", " + g.ToString("0.##") + ", " + b.ToString("0.##") + ")";
		}
	}
}

// the scripts' using of it compiles against this empty namespace
namespace UnityEngine.UI
{
}
