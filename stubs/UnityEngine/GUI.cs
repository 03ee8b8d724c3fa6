// Stand-in for the Unity 4 engine (UnityEngine): the immediate-mode GUI. Nothing is drawn: what would be drawn is
// recorded in Host.Drawn, and a button answers the left button's release inside its rect.
namespace UnityEngine
{
    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
    }
    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }
    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public RectOffset padding = new RectOffset();
        public int fontSize;
        public Font font;
    }
    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle();
        public Font font;
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static GUISkin skin;
        public static Color color = Color.white;

        static void Record(string kind, Rect rect, string text) { Host.Drawn.Add(new Host.Drawing { kind = kind, rect = rect, text = text }); }

        // The mouse in GUI coordinates (from the top left), through the inverse of the GUI matrix.
        static bool Under(Rect rect)
        {
            Vector3 p = matrix.inverse.MultiplyPoint3x4(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
            return rect.Contains(p);
        }

        public static void Label(Rect rect, string text) { Record("Label", rect, text); }
        public static void Label(Rect rect, string text, GUIStyle style) { Record("Label", rect, text); }
        public static void Label(Rect rect, Texture image) { Record("Label", rect, image == null ? "" : image.name); }
        public static void Label(Rect rect, Texture image, GUIStyle style) { Label(rect, image); }
        public static void DrawTexture(Rect rect, Texture image) { Record("DrawTexture", rect, image == null ? "" : image.name); }

        public static bool Button(Rect rect, string text) { return Button(rect, text, null); }
        /// <summary>
        /// The style is not used, and a release of the left button inside the rect counts even when
        /// the press began elsewhere, whereas Unity's button also needs the press to have started
        /// on it.
        /// </summary>
        public static bool Button(Rect rect, string text, GUIStyle style)
        {
            Record("Button", rect, text);
            return Input.GetMouseButtonUp(0) && Under(rect);
        }
        public static bool Button(Rect rect, Texture image) { return Button(rect, image, null); }
        public static bool Button(Rect rect, Texture image, GUIStyle style) { return Button(rect, image == null ? "" : image.name, style); }
        public static bool RepeatButton(Rect rect, Texture image, GUIStyle style)
        {
            Record("RepeatButton", rect, image == null ? "" : image.name);
            return Input.GetMouseButton(0) && Under(rect);
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivot)
        {
            GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.identity, Vector3.one) * Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, 0, angle), Vector3.one)
                * Matrix4x4.TRS(-(Vector3)pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
        }
    }
}
