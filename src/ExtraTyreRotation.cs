using UnityEngine;

public class ExtraTyreRotation : MonoBehaviour
{

    public GameObject RotaingTyre;
    public GameObject[] extraTyre;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {



        for (int i = 0; i < extraTyre.Length; i++)
        {
            // Copies only the spin angle on X each frame; the spares' Y and Z are always set to
            // zero.
            extraTyre[i].transform.localEulerAngles = new Vector3(RotaingTyre.transform.localEulerAngles.x, 0, 0);
        }
    }
}
