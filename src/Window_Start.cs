/*
 * Start screen: a mission picker over ten slots, a sound toggle, and the remove-ad purchase and
 * restore buttons. Unlock state lives in PlayerPrefs, one int per MissionName enum name, with 0
 * meaning locked. Init shows the highest unlocked mission, and the next and previous buttons wrap
 * around the ten slots. RefreshMission redraws the image and the lock overlay for the current
 * index.
 */
using UnityEngine;
using UnityEngine.UI;

public class Window_Start : WindowBase
{
    public Image m_MissionImage;
    public Image m_SoundButtonImage;
    public Text m_RestoreText;
    public Text m_RemoveText;
    public Text m_PriceText;
    private Button m_SoundButton;
    public GameObject m_LockGo;
    public GameObject m_RemoveADGo;
    public GameObject m_RestoreGo;
    /// <summary>
    /// Indexed by m_index, like the mission names.
    /// </summary>
    public Sprite[] m_MissionSprites;
    /// <summary>
    /// Sprites 0 and 1 are the normal images for sound off and on; 2 and 3 are the matching pressed
    /// images.
    /// </summary>
    public Sprite[] m_SoundSprites;
    /// <summary>
    /// Current mission slot; Btn_MissionClick casts it to MissionName.
    /// </summary>
    private int m_index = 0;

    /// <summary>
    /// Entry 0 is for sound off, 1 for sound on.
    /// </summary>
    private SpriteState[] m_SoundSpriteState = { new SpriteState(), new SpriteState() };
    private string[] m_names;

    public override void Init(WindowManager manager, WindowName name)
    {
        base.Init(manager, name);
        m_RestoreText.SetText(TextID.RestorePurchase);
        m_RemoveText.SetText(TextID.RemoveAd);

        m_PriceText.text = IAPManager.Instance.GetProdectPrice(ProductName.r8_remove_ad.ToString());

        m_SoundButton = m_SoundButtonImage.GetComponent<Button>();

        m_SoundSpriteState[0].pressedSprite = m_SoundSprites[2];
        m_SoundSpriteState[1].pressedSprite = m_SoundSprites[3];
        
        m_names = System.Enum.GetNames(typeof(MissionName));
        // Starts at 1, so index 0 stays selected unless a later mission is unlocked; the highest
        // unlocked index wins. Example: keys for indices 1 and 3 set to 1 gives m_index 3.
        for (int i = 1; i < m_names.Length; i++)
        {
            if (PlayerPrefs.GetInt(m_names[i], 0) == 1)
            {
                m_index = i;
            }
        }
        RefreshMission();
        
        if (AppConst.IsOpenSound)
        {
            m_SoundButtonImage.sprite = m_SoundSprites[1];
            m_SoundButton.spriteState = m_SoundSpriteState[1];
        }
        else
        {
            m_SoundButtonImage.sprite = m_SoundSprites[0];
            m_SoundButton.spriteState = m_SoundSpriteState[0];
        }
        m_RestoreGo.SetActive(false);
    }

    private void RefreshMission()
    {
        m_MissionImage.sprite = m_MissionSprites[m_index];
        // Only a stored 0, or a missing key, counts as locked.
        if (PlayerPrefs.GetInt(m_names[m_index], 0) == 0)
        {
            m_LockGo.SetActive(true);
        }
        else
        {
            m_LockGo.SetActive(false);
        }
    }

    public void UnLockMission()
    {
        // Clamping stops at slot 9, where further unlocks keep the index at 9.
        m_index = Mathf.Clamp(m_index += 1, 0, 9);
        RefreshMission();
    }
    
    public void Btn_MissionClick()
    {
        SoundManager.Instance.PlayButtonEffect();
        // A locked mission plays the click sound but doesn't start.
        if (PlayerPrefs.GetInt(m_names[m_index], 0) == 0)
        {
            return;
        }
        GameManager.Instance.StartMission((MissionName)m_index);
    }

    public void Btn_Next()
    {
        // Wraps from 9 back to 0.
        m_index = (m_index += 1) % 10;
        RefreshMission();
    }

    public void Btn_Pre()
    {
        // Adding 10 before the modulo keeps the index non-negative: 0 becomes 9.
        m_index = ((m_index -= 1) + 10) % 10;
        RefreshMission();
    }

    public void Btn_Like()
    {
        Application.OpenURL(AppConst.LikeUrl);
        SoundManager.Instance.PlayButtonEffect();
    }

    public void Btn_MoreGame()
    {
        Application.OpenURL(AppConst.MoreGameUrl);
        SoundManager.Instance.PlayButtonEffect();
    }

    public void Btn_SoundClick()
    {
        if (AppConst.IsOpenSound)
        {
            AppConst.IsOpenSound = false;
            m_SoundButtonImage.sprite = m_SoundSprites[0];
            m_SoundButton.spriteState = m_SoundSpriteState[0];
            // The "Sound" key stores the choice as 0 or 1.
            PlayerPrefs.SetInt("Sound", 0);
            SoundManager.Instance.Stop();
        }
        else
        {
            AppConst.IsOpenSound = true;
            m_SoundButtonImage.sprite = m_SoundSprites[1];
            m_SoundButton.spriteState = m_SoundSpriteState[1];
            PlayerPrefs.SetInt("Sound", 1);
            SoundManager.Instance.Play();
        }
    }

    public void Btn_BuyAd()
    {
        IAPManager.Instance.BuyProduct(ProductName.r8_remove_ad.ToString(), null, null);
        SoundManager.Instance.PlayButtonEffect();
    }

    public void Btn_RestorePurchase()
    {
        IAPManager.Instance.RestoreTransaction();
        SoundManager.Instance.PlayButtonEffect();
    }

    public void Btn_UnLockMission()
    {
        // Sets every mission key to 1; the picker is not redrawn here.
        string[] names = System.Enum.GetNames(typeof(MissionName));
        for (int i = 0; i < names.Length; i++)
        {
            PlayerPrefs.SetInt(names[i], 1);
        }
    }

    public void Btn_LockMission()
    {
        // Removes every PlayerPrefs key, including the mission unlocks and the "Sound" choice.
        PlayerPrefs.DeleteAll();
    }
}
