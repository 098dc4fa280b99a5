/*
 * Tracks hit points for a character that has an Animator and a NavMeshAgent. Damage subtracts the
 * hit. An enemy still at 75 or more afterwards plays a hit reaction and has its agent stopped, and
 * MayRun restarts the agent 0.9 s later at speed 8. At zero or below an enemy is untagged, set
 * dying, halted and counted in the static deathCounter, which nothing here resets.
 */
using UnityEngine;

public class AnimalsHealth : MonoBehaviour {

    GameObject soundPlayer;
    public int maximumHealth;
    public int currentHealth;
    public AudioClip characterDied;
    public static int enemyKilled;
    int runningSpeed;
    public static int deathCounter;
    GameObject TimerInc;
    public GameObject dest;
    Animator anim;
    string modeOfGame;
    int currentLevel;
    NavMeshAgent nav;
    void Start()
    {
        runningSpeed = 8;
        anim = GetComponent<Animator>();
        TimerInc = GameObject.Find("TimeHandler");
        currentHealth = maximumHealth;
        nav = GetComponent<NavMeshAgent>();
        // enemyKilled is static, so every instance's Start clears the one shared count.
        enemyKilled = 0;
    }

    void Update()
    {

    }

    void MayRun()
    {
        nav.speed = runningSpeed;
        nav.Resume();
    }
    public void Damage(int damageValue, string characterType)
    {
        currentHealth -= damageValue;
        print(currentHealth);
        if (characterType.Equals("Enemy"))
        {
            // Example: maximumHealth 100 and a hit of 20 leave 80, so the reaction plays; a second
            // hit of 20 leaves 60 and the enemy keeps moving.
            if (currentHealth >= 75)
            {
                anim.SetBool("getHit", true);
                nav.Stop(true);
                Invoke("MayRun", 0.9f);
            }

        }

        // Any characterType other than "Enemy" only loses health here, even at zero.
        if (currentHealth <= 0)
        {
            print("HEALTH IS LESS THEN ZERO");
            if (characterType.Equals("Enemy"))
            {

                gameObject.tag = "Untagged";
                // A hit reaction still pending would set the dead enemy running again.
                CancelInvoke("MayRun");
                anim.SetBool("canDie", true);
                print("MUST BE DESTROY");
                if (nav.enabled)
                {
                    nav.speed = 0;
                    nav.Stop(true);
                }

                deathCounter++;

            }
        }
    }
}
