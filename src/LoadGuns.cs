/*
 * Registers with the player event handler while enabled. At Start it sends LoadGuns, whose handler
 * passes each named weapon and its stored purchase flag to AddItem.
 */
using UnityEngine;

public class LoadGuns : MonoBehaviour {

    private vp_FPPlayerEventHandler m_Player;
    public string[] WeaponsNames;
    private string currentGunName;
    private int currentGunID;
    private int isPurchased;


    void Awake()
    {
        m_Player = transform.GetComponent<vp_FPPlayerEventHandler>();
    }

    /// <summary>
    /// Registration lets the handler reach OnMessage_LoadGuns when Start sends the message.
    /// </summary>
    protected virtual void OnEnable()
    {
        if (m_Player != null)
            m_Player.Register(this);
    }

    protected virtual void OnDisable()
    {
        if (m_Player != null)
            m_Player.Unregister(this);
    }

    void Start()
    {
       
        m_Player.LoadGuns.Send();

    }

    void OnMessage_LoadGuns()
    {
        for (int i = 0; i < WeaponsNames.Length; i++)
        {
            currentGunName = WeaponsNames[i];
            // A missing key reads as 0.
            isPurchased = PlayerPrefs.GetInt(currentGunName);
			m_Player.AddItem.Try(currentGunName, isPurchased);
        }
    }
}
