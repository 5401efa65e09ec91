using UnityEngine;

public class PlayerHealthManager : MonoBehaviour
{
    AudioManager audioManager;

    [System.Serializable]
    public class PlayerStats
    {
        public int maxHealth = 150;

        [SerializeField]
        public int _curHealth;

        // 100 - max ; 0 - min 
        //100/100=1 (maks) | 0/100=0 (min) // tak zeby zapobiec 200/100=2 lub -70/100=-0.7
        [SerializeField]
        public int curHealth //te klamry poniewaz chcemy nadpisac dzialanie instrukcji set, { set{} get{} }
        {
            get { return _curHealth; } //na przypisaniu ustawiamy wartosc na prywatnej i sprawdzamy, a w getter po prostu zwracamy wartosc
            // The setter clamps to 0..maxHealth, so even a 999999 hit leaves 0, never a negative
            // value.
            set { _curHealth = Mathf.Clamp(value, 0, maxHealth); }
        }       

        public void Init()
        {
            curHealth = maxHealth;
        }
    }
    public PlayerStats stats = new PlayerStats();

    public GameObject playerDeadEffects;

    public string deathSoundName = "DeathPlayer";

    public string hurtPlayer = "HurtPlayer";

    public Sprite playerHit1;
    public Sprite playerHit2;
    public Sprite playerHit3;
    public Sprite playerHit4;
    public Sprite helmetComplete;
    public SpriteRenderer helmetSpriteRenderer;


    public bool isDead;


    void Start()
    {
        // AudioManager.instance must already be set when this Start runs.
        audioManager = AudioManager.instance;

        stats.Init();
        helmetSpriteRenderer = helmetSpriteRenderer.GetComponent<SpriteRenderer>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("KillPlayer"))
        {
            // 999999 is far above maxHealth, so any health drops to zero and the death branch
            // runs.
            DamagePlayer(999999);
        }
    }


    public void Update()
    {
        // Full health is checked as 150, which matches the default maxHealth.
        if(stats.curHealth==150)
        {
            helmetSpriteRenderer.sprite = helmetComplete;
        }
        // Health is refilled on death, so isDead stays true only until the next Update.
        if(stats.curHealth>0)
        {
            isDead = false;
        }
    }

    public void DamagePlayer(int damage)
    {
        // The helmet sprite changes only at exactly 120, 90, 60 and 30. A 20-point hit from 150
        // leaves 130 and keeps the current sprite.
        stats.curHealth -= damage;

        if (stats.curHealth == 120)
        {
            helmetSpriteRenderer.sprite = playerHit1;
        }

        if (stats.curHealth == 90)
        {
            helmetSpriteRenderer.sprite = playerHit2;
        }

        if (stats.curHealth == 60)
        {
            helmetSpriteRenderer.sprite = playerHit3;
        }

        if (stats.curHealth == 30)
        {
            helmetSpriteRenderer.sprite = playerHit4;
        }

        if (stats.curHealth <= 0)
        {
            // Health is refilled before the death sound, effect and respawn, so the next Update
            // already shows helmetComplete.
            stats.Init(); //to na wszelki wypadek zeby HP bylo znowu maks

            isDead = true;

            audioManager.PlaySound(deathSoundName);
            
            //Player dead effects
            Instantiate(playerDeadEffects, transform.position, Quaternion.identity); //pozycja playera hit effect + rotacja (rotacja kwaternion (nie musi sie obracac wiec 0, dlatego Quaternion.identity)

            HealthMaster.KillPlayer(this);
        }
        else
        {
            audioManager.PlaySound(hurtPlayer);
        }
    }

    
}
