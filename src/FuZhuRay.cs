/*
 * Each frame after updates, casts a ray forward from this object and stores in Dis the distance to
 * where it hits a collider named Plane.
 */
using UnityEngine;

public class FuZhuRay : MonoBehaviour 
{
    public float Dis;
    Ray ray;
    RaycastHit Hit;
    LayerMask Mask;

    void Awake()
    {
        // The mask has only the bit for the layer named "ray", so the raycast ignores colliders on
        // every other layer.
        Mask = 1 << LayerMask.NameToLayer("ray");
    }

    void LateUpdate()
    {
        ray = new Ray(this.gameObject.transform.position, this.gameObject.transform.forward);
        // Dis keeps its previous value when nothing is hit within 1000 units or the hit collider
        // has another name.
        if (Physics.Raycast(ray, out Hit, 1000, Mask))
            if (Hit.collider.name == "Plane")
                Dis = Vector3.Distance(gameObject.transform.position, Hit.point);
    }
}
