/*
 * Each frame sets the world z position equal to y, so depth order follows vertical position.
 */
using UnityEngine;

public class LayeredObject : ObjectBase
{
    protected virtual void Update()
    {
        Vector3 tempPosition = cachedTransform.position;
        tempPosition.z = tempPosition.y;
        cachedTransform.position = tempPosition;
    }
}
