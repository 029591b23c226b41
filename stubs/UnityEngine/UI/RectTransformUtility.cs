// Stand-in for Unity's RectTransformUtility (UnityEngine), written for this project's build; not the maker's code.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null) return new Vector2(worldPoint.x, worldPoint.y);
            Vector3 s = cam.WorldToScreenPoint(worldPoint);
            return new Vector2(s.x, s.y);
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            // A null rect gives false here, while Unity's version reads the rect's rotation and
            // throws.
            if (rect == null) return false;

            Vector3 origin;
            Vector3 direction;
            ScreenLine(cam, screenPoint, out origin, out direction);

            // Plane through the rect's position, facing along its local z axis.
            Vector3 normal = rect.rotation * Vector3.forward;
            float along = Vector3.Dot(normal, direction);
            if (Mathf.Abs(along) < 1e-6f) return false;
            float t = Vector3.Dot(normal, rect.position - origin) / along;
            Vector3 hit = origin + direction * t;

            Vector3 local = rect.InverseTransformPoint(hit);
            localPoint = new Vector2(local.x, local.y);
            return true;
        }

        private static void ScreenLine(Camera cam, Vector2 screenPoint, out Vector3 origin, out Vector3 direction)
        {
            if (cam == null)
            {
                origin = new Vector3(screenPoint.x, screenPoint.y, 0f);
                direction = Vector3.forward;
                return;
            }
            Ray ray = cam.ScreenPointToRay(new Vector3(screenPoint.x, screenPoint.y, 0f));
            origin = ray.origin;
            direction = ray.direction;
        }
    }
}
