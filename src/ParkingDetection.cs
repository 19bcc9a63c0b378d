using UnityEngine;

public class ParkingDetection : MonoBehaviour
{
    public bool check=false;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
     void OnTriggerEnter(Collider collision)
    {
         Debug.Log(collision.gameObject.name);
        if(collision.gameObject.tag.Equals("Car"))
        {
            check = true;
        }
    }
    void OnTriggerExit(Collider collision)
    {
        if(collision.gameObject.tag.Equals("Car"))
        {
            check = false;
        }
    }
}
