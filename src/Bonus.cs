/*
 * Runs a timed score multiplier shown on a Text: SetBonus starts it and restarts the animation,
 * and Update counts elapsed time and drops the multiplier to 1 when the duration ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bonus : MonoBehaviour {

    public bool active;
    public float bonus = 1.5f;
    private float timer;
    public float czasTrwania;
    private Text txt;
    Animation anim;

	void Start () {
        txt = GetComponent<Text>();
        anim = GetComponent<Animation>();
	}
	
	void Update () {
		if(active)
        {
            timer += Time.deltaTime;
            if(timer >= czasTrwania)
            {
                active = false;
                bonus = 1f;
            }
        }
	}

    public void SetBonus(float bonus_, float czas, Color color)
    {
        timer = 0f;
        bonus = bonus_;
        czasTrwania = czas;
        active = true;
        txt.color = color;
        txt.text = "Bonus x" + bonus;
        // Scales the clip to the bonus length, e.g. duration 5 gives speed 0.2, so a one-second
        // clip stretches over five seconds; Stop first makes Play restart it from the beginning.
        anim["BonusAnimation"].speed = 1f / czasTrwania;
        anim.Stop();
        anim.Play();
    }
}
