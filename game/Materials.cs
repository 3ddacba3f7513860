/*
 * Exposes five public Material fields for the Unity Inspector and has no behaviour of its own.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Materials : MonoBehaviour
{
    public Material horse1;
    public Material horse2;
    public Material horse3;
    public Material horse4;
    public Material horse5;

    /// <summary>
    /// The empty body means calling Main has no effect.
    /// </summary>
    public virtual void Main()
    {
    }
}
