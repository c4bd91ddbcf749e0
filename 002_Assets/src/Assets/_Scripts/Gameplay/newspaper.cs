/*
 * Holds a title and a body text; TextArea makes the body a multi-line inspector field.
 */
using UnityEngine;

public class newspaper : MonoBehaviour
{
    public string title;
    [TextArea]
    public string text;
}
