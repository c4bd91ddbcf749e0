using UnityEngine;

[System.Serializable]
public class Axisbind
{
    public string axis;
    public KeyCode positive;
    public KeyCode negative;

    //the two keys when held, the named axis otherwise
    public float value
    {
        get
        {
            float keys = (Input.GetKey(positive) ? 1 : 0) - (Input.GetKey(negative) ? 1 : 0);
            return keys != 0 || string.IsNullOrEmpty(axis) ? keys : Input.GetAxis(axis);
        }
    }
}
