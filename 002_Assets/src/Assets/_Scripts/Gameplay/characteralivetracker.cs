using UnityEngine;

public class characteralivetracker : MonoBehaviour
{
}
