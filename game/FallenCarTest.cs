/*
 * Detects a vehicle stuck after falling. While it is below height 30, it sends IncrementHeight to
 * Main Camera each frame and adds up the time spent moving slower than 1 unit per second; any
 * other frame resets the timer. Past FallenMaximumStillDuration (5 seconds by default), the
 * game-over dialog is shown.
 */
using UnityEngine;

public class FallenCarTest : MonoBehaviour
{
    public float FallenCurrentStillDuration;
    public GameObject gameOverDialog;
    public float FallenMaximumStillDuration = 5.0f;

    // Use this for initialization
    void Start()
    {
   
    }
 
    // Update is called once per frame
    void Update()
    {
        bool flip = false;
        if (transform.position.y < 30)
        {
            GameObject mainCameraGameObject = GameObject.Find("Main Camera");
            mainCameraGameObject.SendMessage("IncrementHeight");
            if (rigidbody.velocity.magnitude < 1.0f)
            {
                flip=true;
                FallenCurrentStillDuration += Time.deltaTime;
            }
        }
        else
        {
        }

        if (flip == false)
        {
            FallenCurrentStillDuration = 0;
        }

        if (FallenCurrentStillDuration > FallenMaximumStillDuration)
        {
            gameOverDialog.SetActive(true);
        }
    }
}
