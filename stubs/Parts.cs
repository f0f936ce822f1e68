// Stand-in for the Unity engine's rendering, lighting, camera, particle, animation and audio parts.
// Nothing is drawn or heard: each part keeps the state the game's scripts read and write, and
// sounds played are reported to the host.
using System;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        public int width;
        public int height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
        public Vector2 mainTextureScale = new Vector2(1, 1);

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTextureOffset = source.mainTextureOffset;
            mainTextureScale = source.mainTextureScale;
        }

        public override string ToString()
        {
            return name + " " + color + " offset " + mainTextureOffset;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        /// <summary>A unit cube at the object, scaled by its world scale.</summary>
        public Bounds bounds
        {
            // Unlike Unity, whose renderer bounds enclose the mesh in world space, this ignores
            // the mesh and the object's rotation.
            get { return new Bounds(transform.position, Physics.Abs(transform.lossyScale)); }
        }
    }

    public class SkinnedMeshRenderer : Renderer { }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    /// <summary>An orthographic camera.</summary>
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera mainCamera
        {
            get
            {
                foreach (GameObject candidate in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera found = candidate.GetComponent<Camera>();
                    if (found != null && found.enabled)
                    {
                        return found;
                    }
                }
                return null;
            }
        }

        /// <summary>Viewport (0..1 across the camera's rect on screen, z in world units) to world.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 viewport)
        {
            float aspect = Screen.width * rect.width / (Screen.height * rect.height);
            Vector3 centre = transform.position;
            // Unlike Unity, the camera's rotation is ignored, so viewport z always adds straight
            // to world z. For example, with an 800 by 600 screen, a full rect and size 5, viewport
            // x 1 gives centre.x plus about 6.67.
            return new Vector3(centre.x + (viewport.x - 0.5f) * 2f * orthographicSize * aspect,
                               centre.y + (viewport.y - 0.5f) * 2f * orthographicSize,
                               centre.z + viewport.z);
        }
    }

    public class ParticleSystem : Component
    {
        public float duration = 1f;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        /// <summary>
        /// withChildren is ignored here, while Unity also plays the child particle systems when it
        /// is true.
        /// </summary>
        public void Play(bool withChildren)
        {
            Play();
        }
    }

    public class ParticleEmitter : Component { }

    public enum PlayMode
    {
        StopSameLayer,
        StopAll
    }

    /// <summary>Plays one clip at a time, by name, until another replaces it.</summary>
    public class Animation : Behaviour
    {
        public string playing = string.Empty;

        public bool Play(string animation, PlayMode mode)
        {
            // Unity returns false when no clip of that name exists, but this always succeeds, and
            // mode is ignored.
            playing = animation;
            return true;
        }

        public bool IsPlaying(string animation)
        {
            return playing == animation;
        }
    }

    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public enum AudioRolloffMode
    {
        Logarithmic,
        Linear,
        Custom
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public AudioRolloffMode rolloffMode;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Host.Report("sound: " + (clip == null ? "(no clip)" : clip.name) + " on " + name);
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            PlayClipAtPoint(clip, position, 1f);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Host.Report("sound: " + (clip == null ? "(no clip)" : clip.name));
        }
    }
}
