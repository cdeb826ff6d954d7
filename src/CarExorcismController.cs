/*
 * Each frame, pins this object onto the grid slot whose h and v equal its own, searching the Slots
 * of the ExorcismoController on Exorcism. Objects named RejaIzquierda or RejaDerecha sit 0.3 units
 * above the slot; all others sit on it, with z forced to 0. If no slot matches, the position is
 * left unchanged.
 */
using UnityEngine;
using UnityEngine.UI;


public class CarExorcismController : MonoBehaviour
{

    public int h;
    public int v;

    public GameObject Exorcism;



    void Start()
    {



    }


    void Update()
    {

        Position();

    }



    void Position()
    {

        foreach (GameObject slot in Exorcism.GetComponent<ExorcismoController>().Slots)
        {

            if (slot.GetComponent<ExorcismSlotController>().h == h && slot.GetComponent<ExorcismSlotController>().v == v)
            {

                if (gameObject.name == "RejaIzquierda" || gameObject.name == "RejaDerecha")
                {

                    transform.position = new Vector3(slot.transform.position.x, slot.transform.position.y + 0.3f, 0);

                }
                else
                {

                    transform.position = new Vector3(slot.transform.position.x, slot.transform.position.y, 0);

                }

            }

        }


    }











}
