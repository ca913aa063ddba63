/*
 * Serializable container holding one colour as the string RGB.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using VRM;
using UnityEngine.Networking;
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

[Serializable]
public class Save_color
{
    public string RGB;
}
