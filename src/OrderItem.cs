/*
 * Holds no fields, and its Start and Update bodies are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class OrderItem : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
