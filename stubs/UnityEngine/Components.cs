// Stand-in for the Unity engine (UnityEngine): the components and assets that the game's scripts set
// and read. Bodies move under their forces and gravity each fixed step; the rest are plain holders.
// No renderer, audio output or collision solver: the host sends collisions as messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        Vector3 force;

        /// <summary>Applied at the next fixed step, to a mass of 1.</summary>
        public void AddForce(Vector3 force) => this.force = this.force + force;

        internal void Step(float dt)
        {
            velocity = velocity + (force + (useGravity ? Physics.gravity : Vector3.zero)) * dt;
            force = Vector3.zero;
            transform.position = transform.position + velocity * dt;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        Vector2 force;

        /// <summary>Applied at the next fixed step, to a mass of 1; the ball game has no gravity.</summary>
        public void AddForce(Vector2 force) => this.force = this.force + force;

        internal void Step(float dt)
        {
            velocity = velocity + force * dt;
            force = Vector2.zero;
            transform.position = transform.position + (Vector3)(velocity * dt);
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>Half the height of the view, in world units.</summary>
        const float orthographicSize = 5f;

        /// <summary>The camera whose object is tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);

        /// <summary>Orthographic: the screen's height spans twice orthographicSize around the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2 * orthographicSize / Screen.height;
            return new Vector3(transform.position.x + (position.x - Screen.width / 2f) * unitsPerPixel,
                transform.position.y + (position.y - Screen.height / 2f) * unitsPerPixel, position.z);
        }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Material : Object
    {
        public Color color;
        public Texture mainTexture;
        public Vector2 mainTextureScale = new Vector2(1, 1);
        public Vector2 mainTextureOffset;

        internal Material Copy() => (Material)MemberwiseClone();
    }

    public class Renderer : Behaviour { }

    public class MeshRenderer : Renderer
    {
        public Material material = new Material();

        internal override void Fresh() => material = material?.Copy();
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class AudioClip : Object
    {
        /// <summary>In seconds.</summary>
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>What PlayOneShot played, in order.</summary>
        public List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => played.Add(clip);

        internal override void Fresh() => played = new List<AudioClip>();
    }

    public class Animator : Behaviour
    {
        /// <summary>The triggers set, in order.</summary>
        public List<string> triggers = new List<string>();

        public void SetTrigger(string name) => triggers.Add(name);

        internal override void Fresh() => triggers = new List<string>();
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider { }

    public class CapsuleCollider : Collider { }

    public class Collider2D : Behaviour { }

    public class CircleCollider2D : Collider2D { }

    /// <summary>What the host sends with OnCollisionEnter: the object hit.</summary>
    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public class Collision2D { }
}
