// Stand-in for Unity's UI (UnityEngine.UI), events (UnityEngine.Events), pointer events
// (UnityEngine.EventSystems) and scene manager (UnityEngine.SceneManagement): Text, Image, Button.onClick,
// Selectable (interactable, colours), Slider (value fires onValueChanged), ScrollRect and the layout
// components as plain values; UnityEvent listeners; IPointerDownHandler (the host sends pointer-down to a
// named object); LoadScene at the end of the frame, GetActiveScene's name and build index.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        // Listeners set in a scene or prefab (a target and a method name): they are kept by Instantiate,
        // with the target remapped to the clone's own component.
        internal List<(Object target, string method)> persistent = new List<(Object, string)>();
        internal void InvokePersistent(object[] args)
        {
            foreach (var (target, method) in persistent.ToArray())
            {
                if (target == null) continue;
                var m = target.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance
                    | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                try { m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
                catch (System.Reflection.TargetInvocationException e) { Engine.LogException(e.InnerException ?? e); }
            }
        }
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            InvokePersistent(null);
            foreach (var l in listeners.ToArray())
                try { l(); } catch (Exception e) { Engine.LogException(e); }
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void Invoke(T0 arg)
        {
            InvokePersistent(new object[] { arg });
            foreach (var l in listeners.ToArray())
                try { l(arg); } catch (Exception e) { Engine.LogException(e); }
        }
    }
}

namespace StandIn
{
    /// <summary>The scene's own wiring of an event to a method, as a scene or prefab holds it.</summary>
    public static class Wiring
    {
        public static void AddPersistentListener(UnityEngine.Events.UnityEventBase e, UnityEngine.Object target, string method) =>
            e.persistent.Add((target, method));
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public class BaseEventData { }
    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
    }
    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => enabled && gameObject.activeInHierarchy;
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }
    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        string value = "";
        public string text
        {
            get => value;
            set
            {
                value ??= "";
                if (value != this.value) Engine.NoteText(this, value, this.value);
                this.value = value;
            }
        }
        public FontStyle fontStyle { get; set; }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }

    public struct ColorBlock
    {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
        public Color pressedColor { get; set; }
        public Color disabledColor { get; set; }
        public float colorMultiplier { get; set; }
        public float fadeDuration { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public ColorBlock colors { get; set; }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        float v;
        public float minValue = 0f, maxValue = 1f;
        public float value
        {
            get => v;
            set
            {
                float n = Mathf.Clamp(value, minValue, maxValue);
                if (n == v) return;
                v = n;
                onValueChanged.Invoke(n);
            }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public float verticalNormalizedPosition { get; set; } = 1f;
    }

    public class AspectRatioFitter : UIBehaviour
    {
        public float aspectRatio { get; set; } = 1f;
    }

    public class LayoutElement : UIBehaviour
    {
        public bool ignoreLayout { get; set; }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();
    }
    public class GridLayoutGroup : LayoutGroup { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.ActiveSceneName, buildIndex = Engine.ActiveSceneIndex };
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}

namespace UnityEngine.Rendering
{
    // src/Gameplay.cs imports this namespace and uses nothing from it; a namespace exists only with a type in it.
    public enum ShadowCastingMode { Off }
}
