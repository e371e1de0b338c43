/*
 * Slows the Gold animation on this image: every 0.05 s the speed drops by 0.08 while it is above
 * 1, taking about 4.4 s from 8. Once it is at most 2 while the image shows mySprite, the speed is
 * set to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameOverGold : MonoBehaviour {

    Animator anim;
    public Sprite mySprite;
    float timer;
    float speed = 8f;
    float czas = 0.05f;

    void Start () {
        anim = GetComponent<Animator>();
    }
	
	void Update ()
    {
        timer += Time.deltaTime;
        if(timer >= czas && speed > 1f)
        {
            timer = 0f;
            speed -= 0.08f;
        }
        if(speed <= 2f && GetComponent<Image>().sprite == mySprite)
        {
            speed = 0f;
        }
        // The speed is applied only while the animator is in the Gold state.
        if(anim.GetCurrentAnimatorStateInfo(0).IsName("Gold"))
        {
            anim.speed = speed;
        }
    }
    IEnumerator PlayAnimInterval(int n, float time)
    {
        while (n > 0)
        {
            anim.Play("Gold", -1, 0f);
            n--;
            yield return new WaitForSeconds(time);
        }
    }
}
