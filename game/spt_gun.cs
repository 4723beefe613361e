/*
 * Holds this object's x and y on a target transform while keeping its own z depth.
 */
using UnityEngine;
using System;

[Serializable]
public class spt_gun : MonoBehaviour
{
    public Transform targetTransform;

    public virtual void Start()
    {
    }

    /// <summary>
    /// Runs after every Update, so it uses the target's final position for this frame.
    /// </summary>
    public virtual void LateUpdate()
    {
        repos();
    }

    public virtual void repos()
    {
        Vector3 position = transform.position;
        position.x = targetTransform.position.x;
        position.y = targetTransform.position.y;
        transform.position = position;
    }

    public static void Main()
    {
    }
}
