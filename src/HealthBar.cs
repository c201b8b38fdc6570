/*
 * Shows a floating name label and health bar above an AI vehicle, and spawns an explosion when its
 * health reaches zero. Start removes the component from player vehicles, records the starting
 * health as the maximum, and caches the main camera and its GameUI. Update turns health into a
 * percentage and counts the lost car in GameUI. OnGUI projects a point above the vehicle to the
 * screen and draws the label and two bars, but skips drawing when the car is lost, far from the
 * player, paused, outside the race or not rendered.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour
{

    public string playerName;

    public float health = 100.0f;
    private Vector3 worldPosition = new Vector3();
    private Vector3 screenPosition = new Vector3();
    public bool health_bar = true;

    public Texture2D tex;
    public Texture2D texBlack;
    public GameObject DetonatorB;

    public Font HFont;

    public float adjustment = 2.3f;

    //area bar health
    private int healthBarHeight = 3;
    private int healthBarLeft = 50;

    private int barTop = 1;

    private float healthBarLength = 50f;

    //area bar label
    private int labelTop = 18;
    private int labelWidth = 50;
    private int labelHeight = 15;

    public MeshRenderer body;


    public float maxHealth = 100;

    public float size_bar = 2f;
    
    [HideInInspector]
    public bool lostCar;

    private Transform myTransform;
    private Camera myCamera;

    private GameUI GameUIScript;

    public GUIStyle myStyle;

    void Start()
    {
        // Destroy is deferred, so the rest of Start still runs for player vehicles this frame.
        if (GetComponent<VehicleControl>().player) { Destroy(GetComponent<HealthBar>()); }
        // The inspector value of maxHealth is replaced, so the bar is full at whatever health the
        // vehicle starts with.
        maxHealth = health;
        myTransform = transform;
        myCamera = Camera.main;

        myStyle.normal.textColor = Color.red;

        myStyle.fontSize = 15;

        myStyle.font = HFont;

        myStyle.clipping = TextClipping.Overflow;

        GameUIScript = myCamera.GetComponent<GameUI>();

    }
    void Update()
    {
        // lostCar latches, so the explosion and the lostCars increment happen once per vehicle.
        if (health <= 0 && lostCar == false)
        {
            Instantiate(DetonatorB, transform.position, Quaternion.identity);
            GameUIScript.lostCars++;

            lostCar = true;
        }

        healthBarLength = Mathf.Clamp(healthBarLength, 0, 100);

        // For example, health 40 with maxHealth 80 gives 50.
        healthBarLength = ((health / maxHealth) * 100);

    }

    void OnGUI()
    {
        // The label is hidden beyond 100 world units from the player's vehicle.
        if (lostCar == true || Vector3.Distance(transform.position, transform.GetComponent<AIVehicle>().player.transform.position) > 100 || Time.timeScale == 0) return;

        if (GameUIScript.gameMode == GameMode.Cup)
        {
            // Only ranks 1 to 4 are handled; any other number keeps the previous colour and name.
            switch (transform.GetComponent<AIVehicle>().playerNumber)
            {
                case 1:
                    myStyle.normal.textColor = Color.yellow;
                    playerName = transform.GetComponent<AIVehicle>().playerNumber.ToString() + "st";
                    break;
                case 2:
                    myStyle.normal.textColor = Color.white;
                    playerName = transform.GetComponent<AIVehicle>().playerNumber.ToString() + "nd";
                    break;
                case 3:
                    myStyle.normal.textColor = Color.red;
                    playerName = transform.GetComponent<AIVehicle>().playerNumber.ToString() + "rd";
                    break;
                case 4:
                    myStyle.normal.textColor = Color.green;
                    playerName = transform.GetComponent<AIVehicle>().playerNumber.ToString() + "th";
                    break;
            }
        }
        else
        {
            myStyle.normal.textColor = Color.blue;
            playerName = "Police";
        }

        if (GameUIScript.gameStart == false || GameUIScript.gameFinish == true) return;

        if (health <= 0 || health_bar == false || body.isVisible == false) return;


        worldPosition = new Vector3(myTransform.position.x, myTransform.position.y + adjustment, myTransform.position.z);
        // Screen y grows upward while GUI y grows downward, so the rects below use Screen.height
        // minus y.
        screenPosition = myCamera.WorldToScreenPoint(worldPosition);

        //label con el nombre del jugador
        GUI.Label(new Rect(screenPosition.x - (labelWidth / 2), (Screen.height - screenPosition.y - labelTop), labelWidth, labelHeight), playerName, myStyle);


        // Background width is 100 / size_bar, which is 50 pixels with the default 2; the red bar
        // over it uses the percentage, so 50 percent draws 25 pixels.
        GUI.DrawTexture(new Rect(screenPosition.x - healthBarLeft / 2, (Screen.height - screenPosition.y - (barTop)), 100 / size_bar, healthBarHeight), texBlack);
        GUI.DrawTexture(new Rect(screenPosition.x - healthBarLeft / 2, (Screen.height - screenPosition.y - (barTop)), healthBarLength / size_bar, healthBarHeight), tex);
    }

}
