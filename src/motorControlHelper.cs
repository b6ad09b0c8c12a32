/*
 * Runs a single-player level. It times the run, keeps a score shown with floating popups, draws
 * both on screen, and rebuilds the level and bike after the rider dies. The bike registers itself
 * through respawn. After that, Update watches the bike's dead flag and starts respawnHelper once
 * per death. A coroutine copies the running counter into milisec for OnGUI to draw, and addScore
 * feeds createScoreLabel. The static adTime is a cooldown that gates showAd.
 */
using UnityEngine;
using System.Collections;

public class motorControlHelper : MonoBehaviour {

	public Vector3 spawnPoint;
	public float bikeStartZPos;
	public Transform firstCheckPoint;
    public Transform thisLevel;
    public Transform thisLevelPrefab;

    public int score = 0;

    public bool pauseMenuIsShow = false,
        levelIsFinished = false;

    public Font _font;
    private GUIStyle guiStyle;

	private float respawntTime = 0;
	private Transform motor;
	private Transform biker;
	private bool isCalledRespawn;

	private float counter = 0.0f; 
	public float milisec = 0.0f;

    private Rect scoreBoardRect;
    private Rect timeRect;
    private GUI scoreBoard_;
	void Awake() {
        bikeStartZPos = float.PositiveInfinity;
        // Restores normal game speed whenever the scene loads, whatever scale was left before.
        Time.timeScale = 1;
    }

	void Start() {
		StartCoroutine(chronometre());
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        Screen.orientation = ScreenOrientation.AutoRotation;
		prepareAd();
        // The spawn point sits 1 unit above the bottom face of the first checkpoint. With y 5 and
        // scale y 4 it is 5 - 2 + 1 = 4.
        spawnPoint = new Vector3(firstCheckPoint.position.x, firstCheckPoint.position.y - firstCheckPoint.localScale.y / 2 + 1, firstCheckPoint.position.z);
    }

    /// <summary>
    /// Seconds left before another ad may show. It is static, so it is shared by all instances and
    /// outlives a scene reload.
    /// </summary>
    static float adTime = 0;

    void Update()
    {
        if (adTime <= 0)
            adTime = 0;
        else
            adTime -= Time.deltaTime;
        
        // The run time stops while paused or after the finish.
        if (!levelIsFinished && !pauseMenuIsShow) 
        { 
			counter += Time.deltaTime; 
        }

        // motor stays null until respawn is called, so nothing below runs before a bike registers.
        if(motor)
        {
		    if (motor.GetComponent<motorControl>().playerIsDead) 
            {
			    respawntTime += Time.deltaTime; //More than 10 sec automatized respawn is triggered
            }
		    // A respawn starts once the ragdoll settles or after the 10 second timeout, unless one is
		    // already pending.
		    if(motor.GetComponent<motorControl>().playerIsDead && !isCalledRespawn && (biker.GetComponent<Rigidbody>().velocity.sqrMagnitude < 1 || respawntTime > 10)){ 
                respawntTime = 0;
			    isCalledRespawn = true;
			    StartCoroutine(respawnHelper(motor));
		    }
        }  
	}

    public void prepareAd()
    {
    }
    public void showAd()
    {
        if (adTime <= 0)
            StartCoroutine(showAdHelper());
    }

    IEnumerator showAdHelper()
    {
        adTime = 40;
        ReklamScript.InsterstitialGoster();
        yield return null;
    }

	/// <summary>
	/// Called by the bike to register itself. The ragdoll root's velocity decides when a respawn
	/// may begin.
	/// </summary>
	public void respawn(Transform caller) {
		motor = caller;
		biker = caller.GetComponent<motorControl>().ragdollRoot;
	}

	/// <summary>
	/// Waits a further 10 seconds, then resets time (fixedDeltaTime 0.02 at scale 1), destroys the
	/// dead bike and its ragdoll, and replaces the level with a fresh copy of the prefab. The
	/// "motor" preference picks the bike: 0 spawns "motor", 1 spawns "motor2", and any other value
	/// spawns none. Clearing isCalledRespawn last lets the next death trigger again. Until the new
	/// bike calls respawn, motor refers to the destroyed one, so Update skips it.
	/// </summary>
	IEnumerator respawnHelper(Transform caller) {
		yield return new WaitForSeconds(10);
        Time.timeScale = 1.0f;
        Time.fixedDeltaTime = Time.timeScale * 0.02f;
        Destroy(caller.GetComponent<motorControl>().ragdollRoot.parent.gameObject);
		Destroy(caller.gameObject);

        Destroy(thisLevel.gameObject);
        thisLevel = Instantiate(thisLevelPrefab);

        if(PlayerPrefs.GetInt("motor") == 0)
        Instantiate(Resources.Load("motor", typeof(GameObject)), spawnPoint, Quaternion.identity);
       else if (PlayerPrefs.GetInt("motor") == 1)
            Instantiate(Resources.Load("motor2", typeof(GameObject)), spawnPoint, Quaternion.identity);

        isCalledRespawn = false;
	}

	/// <summary>
	/// Copies counter into milisec about every five frames, using the last frame time as the step.
	/// It loops for the life of the component.
	/// </summary>
	IEnumerator chronometre()
	{ 
		while (true) { 
			milisec = counter;
			yield return new WaitForSeconds(Time.deltaTime* 5);
		}
	}

    /// <summary>
    /// Builds the label style once, on the first OnGUI call, because GUI.skin is only usable inside
    /// OnGUI. Font size scales with a 424 px reference height: an 848 px screen gives 50.
    /// </summary>
    private void InitStyle()
    {
        if (guiStyle != null)
            return;
        guiStyle = new GUIStyle(GUI.skin.label);
        guiStyle.normal.background = null;
        guiStyle.font = _font;
        guiStyle.fontSize = (int)(25 * ((float)Screen.height / 424));
    }

    void OnGUI(){
        InitStyle();

        // Seconds are shown with two decimals, so 7.456 becomes "07.46".
        string milisec_string = milisec.ToString("00.00");
        GUI.depth = 0;

        Vector2 size = guiStyle.CalcSize(new GUIContent("Score: " + score.ToString()));
        scoreBoardRect = new Rect(0, 0, size.x, size.y);
        Vector2 size2 = guiStyle.CalcSize(new GUIContent("Time: " + milisec_string));
        timeRect = new Rect(size.x + 30, 0, size2.x, size2.y);
        // While paused, both labels are drawn with white fill at alpha about 0.2.
        if (pauseMenuIsShow)
        {
            DrawOutline(scoreBoardRect, "Score: " + score.ToString(), guiStyle, Color.black, new Color(1, 1, 1, 0.1953125f));
            DrawOutline(timeRect, "Time: " + milisec_string, guiStyle, Color.black, new Color(1, 1, 1, 0.1953125f));
        } else
        {
            DrawOutline(scoreBoardRect, "Score: " + score.ToString(), guiStyle, Color.black, Color.white);
            DrawOutline(timeRect, "Time: " + milisec_string, guiStyle, Color.black, Color.white);
        }
    }

    /// <summary>
    /// Draws the text four times in outColor, shifted one pixel left, right, up and down, then once
    /// in inColor at the original spot, giving a 1 px outline. It changes the text color on the
    /// style object the caller passed in.
    /// </summary>
    private void DrawOutline(Rect pos, string text, GUIStyle style, Color outColor, Color inColor)
    {
        GUIStyle backStyle = style;
        style.normal.textColor = outColor;
        pos.x--;
        GUI.Label(pos, text, style);
        pos.x += 2;
        GUI.Label(pos, text, style);
        pos.x--;
        pos.y--;
        GUI.Label(pos, text, style);
        pos.y += 2;
        GUI.Label(pos, text, style);
        pos.y--;
        style.normal.textColor = inColor;
        GUI.Label(pos, text, style);

        style = backStyle;
    }

    /// <summary>
    /// The popup shows the point delta; score is clamped so it never drops below zero.
    /// </summary>
    IEnumerator createScoreLabel(int point, bool isHighPoint)
    {
        score += point;
        if (score < 0)
            score = 0;

        // Each popup is its own GameObject with a GUIText, placed by pixelOffset.
        GameObject go = new GameObject("score");
        go.transform.position = new Vector3(0, 0, -350);
        GUIText scoreLabel = go.AddComponent<GUIText>();
        scoreLabel.text = point.ToString();
        scoreLabel.font = _font;
        scoreLabel.fontStyle = FontStyle.Bold;
        scoreLabel.fontSize = guiStyle.fontSize;
        
        // High-point popups start near the screen centre with a larger font; others start near the
        // left edge. Both start 100 reference pixels above mid-height.
        if(isHighPoint)
        {
            scoreLabel.pixelOffset = new Vector2(Screen.width / 2f - 10, Screen.height / 2f + 100 * (Screen.height / 424f));
            scoreLabel.fontSize += (int)(20 * (Screen.height / 424f));
        }
        else {
            scoreLabel.pixelOffset = new Vector2(10 * (Screen.width / 678f), Screen.height / 2f + 100 * (Screen.height / 424f));
            scoreLabel.fontSize += (int)(10 *(Screen.height / 424f));
        }
        if (point < 0)
        {
            scoreLabel.color = Color.red;
        }
        else if (point > 0)
        {
            scoreLabel.color = new Color(45, 217, 38, 255) / 255;
        }
        float moveSpeed = 1 * (Screen.height / 424f);
        // Rises moveSpeed pixels per step (1 px at a 424 px height) until it reaches one font size
        // below the top.
        while (scoreLabel.pixelOffset.y < Screen.height - guiStyle.fontSize)
        {
            scoreLabel.pixelOffset += new Vector2(0, moveSpeed);
            yield return new WaitForSeconds(0.02f* Time.timeScale);
        }
        // High-point popups stay one more second before removal.
        if (isHighPoint)
            yield return new WaitForSeconds(1);
        Destroy(go);
        yield return null;
    }

    public void addScore(int point, bool isHighPoint)
    {
        if (score < 0)
            score = 0;
        // The score changes in the coroutine's first step, which runs right away inside
        // StartCoroutine.
        StartCoroutine(createScoreLabel(point, isHighPoint));
    }
}
