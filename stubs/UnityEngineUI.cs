// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events): graphics that hold what
// a player would see, buttons that call their listeners, and layout groups that place their active
// children each frame (GridLayoutGroup, HorizontalLayoutGroup). Nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToList())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;

        public void SetNativeSize()
        {
            if (sprite != null)
            {
                rectTransform.sizeDelta = sprite.size;
            }
        }
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public bool interactable = true;

        public Image image
        {
            get { return GetComponent<Image>(); }
        }
    }

    public class CanvasScaler : MonoBehaviour
    {
        public float matchWidthOrHeight;
    }

    public abstract class LayoutGroup : MonoBehaviour
    {
        /// <summary>
        /// Places the active children; the frame loop calls it once a frame.
        /// </summary>
        internal abstract void Layout();

        protected List<RectTransform> ActiveChildren()
        {
            return transform.children.Where(c => c.gameObject.activeSelf).Cast<RectTransform>().ToList();
        }
    }

    /// <summary>
    /// Cells of cellSize, constraintCount to a row, from the top left corner of the group's rect.
    /// </summary>
    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize = new Vector2(100, 100);
        public int constraintCount = 1;

        internal override void Layout()
        {
            Vector2 size = ((RectTransform)transform).sizeDelta;
            List<RectTransform> cells = ActiveChildren();
            for (int i = 0; i < cells.Count; i++)
            {
                int column = i % constraintCount, row = i / constraintCount;
                cells[i].localPosition = new Vector3(-size.x / 2 + (column + 0.5f) * cellSize.x, size.y / 2 - (row + 0.5f) * cellSize.y);
            }
        }
    }

    /// <summary>
    /// Children side by side at their own widths, from the left edge of the group's rect.
    /// </summary>
    public class HorizontalLayoutGroup : LayoutGroup
    {
        internal override void Layout()
        {
            float x = -((RectTransform)transform).sizeDelta.x / 2;
            foreach (RectTransform child in ActiveChildren())
            {
                child.localPosition = new Vector3(x + child.sizeDelta.x / 2, child.localPosition.y);
                x += child.sizeDelta.x;
            }
        }
    }
}
