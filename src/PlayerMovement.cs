/*
 * Moves a 2D player from raw axis input and runs a timed quiz when it touches an object tagged
 * Crop. The trigger enters asking mode: it freezes movement, shows the overlay and activates the
 * question object at the next index. While asking, a countdown runs on unscaled time, and reaching
 * zero shows the game-over screen. The public Resume and IsNoLongerAsking end the frozen movement
 * and the countdown separately.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;


public class PlayerMovement : MonoBehaviour
{
    public Scene scene;

    public TMP_Text currentQuestionText;

    public Rigidbody2D rb; //agregar rigidbody2D al player 
    public float moveSpeed = 5f;

    Vector2 movement;

    public bool canMove = true;




    /// <summary>
    /// Starts at -1 so the first trigger increments it to 0, the first index in question.
    /// </summary>
    public int currentQuestion = -1;

    public int currentScore;

    public GameObject questionOverlay;

    public GameObject[] question;


    public GameObject correctAnswer;
    public GameObject wrongAnswer;

    public GameObject gameOverScreen;

    public float currentTime;
    public float startingTime = 30f;

    public TMP_Text timeText;

    public bool isAsking = false;

    public GameObject gameOver;



    // Start is called before the first frame update
    void Start()
    {
        scene = SceneManager.GetActiveScene();
        Time.timeScale = 1;
    }





    // Update is called once per frame
    void Update()
    {
        //Lo que reconoce los comandos del teclado
        movement.x = Input.GetAxisRaw("Horizontal");
        movement.y = Input.GetAxisRaw("Vertical");
        timeText.text = "Tiempo Restante: " + currentTime.ToString("0");

        // The index itself is shown, so after the first crop the label reads 0 and after the
        // second it reads 1.
        if (currentQuestion < 0)
        {
            currentQuestionText.text = "Preguntas Contestadas: 0";
        }else
        {
            currentQuestionText.text = "Preguntas Contestadas: " + currentQuestion.ToString();

        }

        // Outside a question the timer resets to startingTime every frame, so each question starts
        // with the full 30 seconds.
        if (!isAsking)
        {
                currentTime = startingTime;

        }else if (isAsking)
           
        {
            // Unscaled delta keeps the countdown running even when timeScale is 0.
            currentTime -= 1 * Time.unscaledDeltaTime;
        }

        if (canMove)
        {
            moveSpeed = 5f;
        }
        else if (!canMove)
        {
            moveSpeed = 0f;
        }
        if(currentTime <= 0)
        {
            canMove = false;   
            questionOverlay.SetActive(false);
            gameOverScreen.SetActive(true);
        }
        


    }

    private void FixedUpdate()
    {
        // With movement (1,0), speed 5 and a 0.02 fixed step, the body moves 0.1 units per step; a
        // speed of 0 keeps it still.
        rb.MovePosition(rb.position + movement * moveSpeed * Time.fixedDeltaTime);

    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Crop")
        {
            Debug.Log("Triggered by Crop");
            Asking();
        }


    }

    void Asking()
    {
        questionOverlay.SetActive(true);
        timeText.gameObject.SetActive(true);
        isAsking = true;
        canMove = false;
        // Incremented before the lookup so the activated question matches the new index.
        currentQuestion++;

        GameObject nextQuestion = findQuestion();
        if (nextQuestion != null)
            nextQuestion.SetActive(true);
    }

    public void Resume()
    {

        canMove = true;
    }

    public void Restart()
    {
        Time.timeScale = 1;
        // Reloads the scene captured in Start by name, after restoring normal time scale.
        SceneManager.LoadScene(scene.name);
    }

    public void IncreaseScore()
    {
        // Counts correct answers.
        currentScore++;
    }

    public void MainMenu()
    {
        SceneManager.LoadScene(0);
    }

    public GameObject findQuestion()
    {
        // For an index of 0 or more, the first pass returns question[currentQuestion], and null
        // comes back once the index reaches the array length.
        for (int i = currentQuestion; i < question.Length; i++)
        {
            if (i== currentQuestion)
            return question[i];
        }
        return null;
    }

    public void IsNoLongerAsking()
    {
        isAsking = false;   
    }
}
