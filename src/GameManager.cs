using UnityEngine;

/// <summary>
/// Holds no state or behaviour; its Start and Update bodies are empty.
/// </summary>
public class GameManager : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


    }
}
