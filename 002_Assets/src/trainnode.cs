using UnityEngine;

public class trainnode : MonoBehaviour
{
}
