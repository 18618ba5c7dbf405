using UnityEngine;

public class FarmingCrop : MonoBehaviour
{


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Player")
        {
            // Hides the crop on player contact, so each crop can open only one question.
            gameObject.SetActive(false); 
            
        }
    }



}
