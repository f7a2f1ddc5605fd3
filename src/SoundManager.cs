/*
 * Picks the background track each frame from the dungeon letter and floor number that ui_text
 * exposes, and restarts the single AudioSource on this object only when that pick changes. Awake
 * keeps one static instance. Start marks it to survive scene loads and fetches the AudioSource, so
 * Update and the track methods rely on Start having run. Each track method records a code in state
 * and swaps the clip. Update compares state with the code its branch wants, so a track starts once
 * per change rather than every frame.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    private AudioSource myAudio;

    public static SoundManager instance;

    //backgorund music------------------
    public AudioClip UpWorld;
    public AudioClip Castle;
    public AudioClip Ocean;
    public AudioClip Jungle;
    public AudioClip IceAge;
    public AudioClip Mine;
    public AudioClip Hell;
    public AudioClip Boss1;
    public AudioClip Boss2;
    public AudioClip Boss3;
    public AudioClip Boss4;
    //----------------------------------

    //sound effect -----------------------
    public AudioClip attack;
    public AudioClip shoot;
    public AudioClip damage;
    public AudioClip levelup;
    //----------------------------------

    private int state = 100;

    void Awake()
    {
        // Only the first instance claims the static slot; a later copy, made when the scene that
        // holds the manager loads again, is removed so that the first alone picks the track.
        if (instance == null)
        {// 인스턴스가 null이면 자신을 instance로 설정함.
            instance = this;
        }
        else
            Destroy(gameObject);
    }

    void Start()
    {
        DontDestroyOnLoad(this); // 씬이 전환되도 오브젝트가 파괴되지 않음.
        // The track methods use myAudio, which is assigned only here, so they can play only after
        // Start has run.
        myAudio = GetComponent<AudioSource>();
    }
    void Update()
    {
        // Dungeon C keeps whatever is playing on floor 0, uses boss tracks 1 to 3 on floors 5, 10
        // and 15, and uses the castle track on any other floor. Example: stepping from floor 4 to
        // 5 finds state 1, not 7, so boss1 starts once; later frames on floor 5 see 7 and leave it
        // alone.
        if(ui_text.DUNGEON == "C")
        {
            if(ui_text.FLOOR == 0)
            {
                return;
            }
            else
                if(ui_text.FLOOR==5)
            {
                if(state != 7)
                    instance.boss1();
            }
            else
            if (ui_text.FLOOR == 10)
            {
                if (state != 8)
                    instance.boss2();
            }
            else
            if (ui_text.FLOOR == 15)
            {
                if (state != 9)
                    instance.boss3();
            }
            else
            {
                if (state != 1)
                    instance.castle();
            }
        }
        else
        if (ui_text.DUNGEON == "O")
        {
            if (state != 2)
                instance.ocean();
        }
        else
        if (ui_text.DUNGEON == "J")
        {
            if (state != 3)
                instance.jungle();
        }
        else
        if (ui_text.DUNGEON == "I")
        {
            if (state != 4)
                instance.iceage();
        }
        else
        if (ui_text.DUNGEON == "M")
        {
            if (state != 5)
                instance.mine();
        }
        else
        if (ui_text.DUNGEON == "H")
        {
            // Dungeon H uses boss track 4 on floor 40 and the hell track elsewhere; a letter other
            // than C, O, J, I, M or H leaves the current track playing.
            if (ui_text.FLOOR == 40)
            {
                if (state != 10)
                    instance.boss4();
            }
            else
            {
                if (state != 6)
                    instance.hell();
            }
        }


    }

    /// <summary>
    /// Every track method sets state before playing, so the next Update already sees this track as
    /// chosen. Stopping first makes the new clip start from its beginning.
    /// </summary>
    public void castle()
    {
        state = 1;
        myAudio.Stop();
        myAudio.clip = Castle;
        myAudio.Play();
    }
    public void ocean()
    {
        state = 2;
        myAudio.Stop();
        myAudio.clip = Ocean;
        myAudio.Play();
    }
    public void jungle()
    {
        state = 3;
        myAudio.Stop();
        myAudio.clip = Jungle;
        myAudio.Play();
    }
    public void iceage()
    {
        state = 4;
        myAudio.Stop();
        myAudio.clip = IceAge;
        myAudio.Play();
    }
    public void mine()
    {
        state = 5;
        myAudio.Stop();
        myAudio.clip = Mine;
        myAudio.Play();
    }
    public void hell()
    {
        state = 6;
        myAudio.Stop();
        myAudio.clip = Hell;
        myAudio.Play();
    }

    public void boss1()
    {
        state = 7;
        myAudio.Stop();
        myAudio.clip = Boss1;
        myAudio.Play();
    }
    public void boss2()
    {
        state = 8;
        myAudio.Stop();
        myAudio.clip = Boss2;
        myAudio.Play();
    }
    public void boss3()
    {
        state = 9;
        myAudio.Stop();
        myAudio.clip = Boss3;
        myAudio.Play();
    }
    public void boss4()
    {
        state = 10;
        myAudio.Stop();
        myAudio.clip = Boss4;
        myAudio.Play();
    }
};
