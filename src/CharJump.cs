/*
 * Runs the runner character. Trigger contact with a "Walls" object restores the jumps, "Coin"
 * objects add one to the score and are destroyed, and a collision with "Die" sets blood to zero.
 * Each frame Update shows jumpCount through three animator bools, advances the distance, writes
 * the distance and coin labels, and handles Space presses. Once blood is zero it records the
 * totals, stops time and shows the lose panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharJump : MonoBehaviour
{
    public float jumpHeight;
    public bool isGrounded;
    public int jumpCount;
    public int blood = 100;
    public Slider bloodSlider;
    public bool isPause;
    public GameObject losePanel;
    public Text txtDis;
    public float dist = 0,maxDist;
    public int score = 0,maxScore;
    public Text txtCoin;
    public Animator player;
    // Start is called before the first frame update
    void Start()
    {
        // Time.timeScale is global and outlives a scene reload, and the lose branch sets it to 0,
        // so a restarted level must set it back here.
        Time.timeScale = 1;
        dist = 0;
        score = 0;
        player = GetComponent<Animator>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
     
        if (other.gameObject.tag == "Walls")
        {
            isGrounded = true;
            // Landing resets the count, so the next two Space presses can each jump.
            jumpCount = 0;
        }

        if (other.gameObject.tag == "Coin")
        {
            score += 1;
            Destroy(other.gameObject);
            
        }
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Die")
        {
            blood = 0;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Exactly one of the three bools is true for a count of 0, 1 or 2.
        if (jumpCount == 0)
        {
            
            player.SetBool("run", true);
            player.SetBool("jump1", false);
            player.SetBool("jump2", false);
        }
        else if(jumpCount == 1)
        {
            player.SetBool("run", false);
            player.SetBool("jump1", true);
            player.SetBool("jump2", false);
        }
        else if(jumpCount == 2)
        {
            player.SetBool("run", false);
            player.SetBool("jump1", false);
            player.SetBool("jump2", true);
        }
        // The distance grows per frame, not per second, so at 60 frames a second it rises by 12
        // each second.
        if (blood > 0 && Time.timeScale == 1)
        {
            dist += 0.2f;
        }
        if (Time.timeScale == 0 && blood > 0)
        {
            dist += 0;
        }
        txtDis.text = dist.ToString();
        txtCoin.text = score.ToString();
     
        
        // With time stopped, Update still runs, so this block repeats every frame after a loss.
        if(blood == 0)
        {
            dist += 0;
            maxDist = dist;
            maxScore = score;
            Time.timeScale = 0;
            losePanel.SetActive(true);
        }
        bloodSlider.value = blood;

        // Both jumps set the upward speed directly to jumpHeight and keep the horizontal speed.
        if (Input.GetKeyDown(KeyCode.Space) && isGrounded == true)
        {
            if(jumpCount == 0)
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, jumpHeight);
                jumpCount += 1;
                
            }
            else if(jumpCount == 1)
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, jumpHeight);
                jumpCount += 1;
                
            }else if(jumpCount == 2)
            {
                // A third press only clears isGrounded, which blocks further presses until a
                // "Walls" trigger sets it again.
                isGrounded = false;
            }

        }


    }
}
