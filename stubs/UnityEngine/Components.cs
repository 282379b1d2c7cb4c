// Stand-in for the Unity engine, its UI, TextMeshPro and the Spine runtime: parts that only keep their state.
// No physics solver, particles, animation player or renderer: the host reads this state and delivers contacts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        [NonSerialized] public Vector2 velocity;
        public RigidbodyType2D bodyType;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D { }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Collision2D(GameObject other) => gameObject = other;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class Animator : Behaviour
    {
        public List<string> triggers = new List<string>();
        public void SetTrigger(string name) { if (!triggers.Contains(name)) triggers.Add(name); }
        public void ResetTrigger(string name) => triggers.Remove(name);
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool blocksRaycasts = true;
    }
}

namespace UnityEngine.Rendering
{
    public class SortingGroup : Behaviour
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        float current, min, max = 1f;
        public float minValue { get => min; set { min = value; this.value = current; } }
        public float maxValue { get => max; set { max = value; this.value = current; } }
        public float value { get => current; set => current = Math.Max(min, Math.Min(max, value)); }
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text;
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_Dropdown : UnityEngine.Behaviour
    {
        public int value;
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : UnityEngine.Behaviour
    {
        public string AnimationName;
        public bool loop;
        public float timeScale = 1f;
    }
}
