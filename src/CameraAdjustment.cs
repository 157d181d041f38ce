/*
 * On start, resizes the attached camera's viewport so the Width/Height aspect ratio fits the
 * window, centring it with bars above and below or at the sides.
 */
using UnityEngine;

public class CameraAdjustment : MonoBehaviour{
    public float Height, Width;

    private void Start() {
        float targetaspect = Width / Height;
        float windowaspect = (float)Screen.width / Screen.height;
        // Example: a 16:9 target on a 4:3 window gives 1.33 / 1.78 = 0.75, so the viewport is 75%
        // tall and starts at y 0.125.
        float scaleheight = windowaspect / targetaspect;
        Camera cam = GetComponent<Camera>();
        if (scaleheight < 1.0f) {
            Rect rect = cam.rect;
            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1.0f - scaleheight) / 2.0f;  // Switch from middle to top (1/2) or bottom (0)
            cam.rect = rect;
        } else // add pillarbox
        {
            float scalewidth = 1.0f / scaleheight;
            Rect rect = cam.rect;
            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth) / 2.0f; // Switch from middle to right (1/2) or left (0)
            rect.y = 0;
            cam.rect = rect;
        }
    }
}
