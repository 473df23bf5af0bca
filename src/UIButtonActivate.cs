using UnityEngine;

/// <summary>
/// Attaching this script to a button will let you control the active state of the target object.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
    public GameObject target;
    public bool state = true;

    public UIButtonActivate() { }

    /// <summary>
    /// NGUI click handler. Sets the target active or inactive according to state, and does nothing
    /// when no target is set.
    /// </summary>
    void OnClick () 
    {
        if (target != null)
            NGUITools.SetActive(target, state);
    }
}
