/*
 * Moves the platform objects left at one shared speed and recycles them. wall0 moves until its x
 * reaches -18 and is then destroyed for good. wall1 to wall3 are each destroyed at x -13 and
 * replaced by a random prefab from wallArray, spawned at x 15. All motion is scaled by
 * Time.deltaTime, so it stops while the time scale is 0.
 */
using UnityEngine;
using UnityEngine.UI;





public class WallMove : MonoBehaviour
{
    public GameObject wall0,wall1, wall2, wall3;
    public float speed;
    public GameObject[] wallArray;
    public Text txtScore;
    // Start is called before the first frame update
    void Start()
    {
        // This overwrites any speed set in the Inspector.
        speed = 5;
    }

    // Update is called once per frame
    void Update()
    {
        // After Destroy, Unity's overloaded equality makes the field compare equal to null, so
        // this block stops running.
        if (wall0 != null)
        {
            wall0.transform.Translate(Vector3.left * speed * Time.deltaTime);
            if (wall0.transform.position.x <= -18f)
            {
                Destroy(wall0);
            }
        }

        // Reads the distance label, the float distance that CharJump writes; speeds up past 20.
        if(float.Parse(txtScore.text) > 20)
        {
            // Speed rises by about 0.2 units per second, so it reaches 7 roughly ten seconds after
            // the distance passes 20.
            speed += 0.2f * Time.deltaTime;
        }
        wall1.transform.Translate(Vector3.left * speed * Time.deltaTime);
        wall2.transform.Translate(Vector3.left * speed * Time.deltaTime);
        wall3.transform.Translate(Vector3.left * speed * Time.deltaTime);

        if (wall1.transform.position.x <= -13f)
        {
            Destroy(wall1);
            wall1 = Instantiate(wallArray[Random.Range(0, wallArray.Length)], new Vector3(15, Random.Range(-5, -8)), Quaternion.identity);
        }
        if(wall2.transform.position.x <= -13f)
        {
            Destroy(wall2);
            wall2 = Instantiate(wallArray[Random.Range(0, wallArray.Length)], new Vector3(15, Random.Range(-5, -8)), Quaternion.identity);
        }
        if (wall3.transform.position.x <= -13f)
        {
            Destroy(wall3);
            wall3 = Instantiate(wallArray[Random.Range(0, wallArray.Length)], new Vector3(15, Random.Range(-5, -8)), Quaternion.identity);
        }

    }
}
