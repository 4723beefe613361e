using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class spt_gun : MonoBehaviour
{
    public Transform targetTransform;

    public virtual void Start()
    {
    }

    /// <summary>
    /// LateUpdate copies the target's x and y after its movement this frame, keeping z, so the gun
    /// does not lag one frame behind its holder.
    /// </summary>
    public virtual void LateUpdate()
    {
        float x = targetTransform.position.x;
        Vector3 position = base.transform.position;
        float num;
        Vector3 vector;
        position.x = (num = (float)x);
        Vector3 position2;
        base.transform.position = (position2 = position);
        float y = targetTransform.position.y;
        vector = base.transform.position;
        float num2;
        vector.y = (num2 = (float)y);
        Vector3 position3;
        base.transform.position = (position3 = vector);
    }

    /// <summary>
    /// Same snap as LateUpdate, for callers needing the gun placed immediately.
    /// </summary>
    public virtual void repos()
    {
        float x = targetTransform.position.x;
        Vector3 position = base.transform.position;
        float num;
        Vector3 vector;
        position.x = (num = (float)x);
        Vector3 position2;
        base.transform.position = (position2 = position);
        float y = targetTransform.position.y;
        vector = base.transform.position;
        float num2;
        vector.y = (num2 = (float)y);
        Vector3 position3;
        base.transform.position = (position3 = vector);
    }

    public static void Main()
    {
    }
}
