using UnityEngine;

public class newspaper : MonoBehaviour
{
}
