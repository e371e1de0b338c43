/*
 * Handles a thrown fruit's hits. Touching the crosshair calls Zniszcz, which grants a random bonus
 * for special fruit, splits or bounces ordinary fruit and adds gold scaled by the multiplier, or
 * disarms a bomb. Reaching the camera or an EnemyPirate adds to that target's Hp.deadPoint, 1 for
 * fruit and 2 for a bomb, and destroys the fruit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Fruit : MonoBehaviour {

    public bool dzida;
    public bool bomba;
    public bool special;
    public GameObject particalEffect;
    public GameObject destroyesFruit;
    GameObject plama;
    GameObject bonus;
    public GameObject dym;
    GoldEarner iloscGolda;
    public Color color;
    

    void Start()
    {
        // A spear-type object is turned toward the camera once, at spawn.
        if(dzida)
            transform.LookAt(Camera.main.transform);
        iloscGolda = GameObject.Find("Canvas/IloscGolda").GetComponent<GoldEarner>();
        bonus = GameObject.Find("Canvas/BonusRamka/BonusTekst");
        plama = GameObject.Find("Canvas/Plama");
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Celownik")
        {
            Zniszcz();
        }

        if(other.gameObject.tag == "MainCamera")
        {
            // Looked up again here instead of relying on the result from Start.
            plama = GameObject.Find("Canvas/Plama");
            if(!bomba)
            {
                plama.GetComponent<Animation>().Play();
                plama.GetComponent<Image>().color = color;
                Camera.main.GetComponent<Hp>().deadPoint += 1;
                Destroy(this.gameObject);
            }
            else
            {
                // The smoke appears 1.5 units ahead of the camera along z.
                Instantiate(dym, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z + 1.5f), Random.rotation);
                Camera.main.GetComponent<Hp>().deadPoint += 2;
                Destroy(this.gameObject);
            }
            
        }else if (other.gameObject.tag == "EnemyPirate")
        {
            if (!bomba)
            {
                other.GetComponent<Hp>().deadPoint += 1;
                Destroy(this.gameObject);
            }
            else
            {
                
                other.GetComponent<Hp>().deadPoint += 2;
                Instantiate(dym, this.transform.position, Random.rotation);
                Destroy(this.gameObject);
            }
        }
    }

    public void Zniszcz()
    {
        if(special)
        {
            GameObject temp = Instantiate(particalEffect, transform.position, transform.rotation);
            // Integer range 0 to 10: values 0-5 give x1.5 white, 6-7 x2 blue, 8-9 x2.5 yellow and
            // 10 x3 red, so the odds are 6, 2, 2 and 1 in 11. Each bonus lasts 4 to 9 seconds and
            // the burst takes the same color.
            int kolor = Random.Range(0, 11);
            if(kolor >= 0 && kolor <= 5)
            {
                bonus.GetComponent<Bonus>().SetBonus(1.5f, Random.Range(4,10), Color.white);
                var ma = temp.GetComponent<ParticleSystem>().main;
                ma.startColor = Color.white;
            }else if (kolor >= 6 && kolor <= 7)
            {
                bonus.GetComponent<Bonus>().SetBonus(2f, Random.Range(4, 10), Color.blue);
                var ma = temp.GetComponent<ParticleSystem>().main;
                ma.startColor = Color.blue;
            }
            else if (kolor >= 8 && kolor <= 9)
            {
                bonus.GetComponent<Bonus>().SetBonus(2.5f, Random.Range(4, 10), Color.yellow);
                var ma = temp.GetComponent<ParticleSystem>().main;
                ma.startColor = Color.yellow;
            }
            else if (kolor == 10)
            {
                bonus.GetComponent<Bonus>().SetBonus(3f, Random.Range(4, 10), Color.red);
                var ma = temp.GetComponent<ParticleSystem>().main;
                ma.startColor = Color.red;
            }
            Destroy(this.gameObject);
        }

        if (!bomba)
        {
            if (destroyesFruit)
            {
                GameObject temp = Instantiate(destroyesFruit, transform.position, transform.rotation);
                // Pushes the first half toward +x and the second toward -x, both toward -z, with
                // random strengths scaled by 100.
                temp.transform.GetChild(0).GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(0.5f, 1f), 0, Random.Range(-3f, -1.5f)) * 100);
                temp.transform.GetChild(1).GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-1f, -0.5f), 0, Random.Range(-3f, -1.5f)) * 100);
                // Gold is added while the bonus text object is active, scaled by the current multiplier
                // (1 outside a bonus).
                if (bonus.active)
                {
                    iloscGolda.gold += 1f * bonus.GetComponent<Bonus>().bonus;
                }
                Destroy(this.gameObject);
            }
            else
            {
                // Layer 2 keeps the mouse raycast off it; the fruit then flies back at half speed
                // and Usun removes it after 5 seconds.
                this.gameObject.layer = 2;
                this.gameObject.GetComponent<Rigidbody>().velocity = this.gameObject.GetComponent<Rigidbody>().velocity / -2f;
                this.gameObject.GetComponent<ParticleSystem>().Play();
                StartCoroutine(Usun());
                if (bonus.active)
                {
                    iloscGolda.gold += 1f * bonus.GetComponent<Bonus>().bonus;
                }
            }
        }
        else
        {
            // Clearing the flag disarms the bomb: its first child is removed, and any later hit
            // treats it as ordinary fruit, so reaching a target then costs 1 point, not 2.
            bomba = false;
            Destroy(this.gameObject.transform.GetChild(0).gameObject);
        }


        
    }

    IEnumerator Usun()
    {
        yield return new WaitForSeconds(5f);
        Destroy(this.gameObject);
    }
}
