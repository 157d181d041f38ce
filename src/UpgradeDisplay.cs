/*
 * Shows one of thirteen inspector-assigned sprites on this object's SpriteRenderer: the start
 * sprite from Awake, then whichever sprite the latest LevelN call picks.
 */
using UnityEngine;

public class UpgradeDisplay : MonoBehaviour
{
    private SpriteRenderer SR;

    public Sprite StartUpgrade;
    public Sprite Upgrade1;
    public Sprite Upgrade2;
    public Sprite Upgrade3;
    public Sprite Upgrade4;
    public Sprite Upgrade5;
    public Sprite Upgrade6;
    public Sprite Upgrade7;
    public Sprite Upgrade8;
    public Sprite Upgrade9;
    public Sprite Upgrade10;
    public Sprite Upgrade11;
    public Sprite Upgrade12;

    void Awake()
    {
        // Cached here, so LevelN calls must come after Awake.
        SR = GetComponent<SpriteRenderer>();
        InitialUpgrade();
    }

    public void InitialUpgrade()
    {
        SR.sprite = StartUpgrade;
    }

    /// <summary>
    /// Each LevelN sets only its matching UpgradeN sprite and checks no current level, so calls may
    /// come in any order: Level5 then Level2 shows Upgrade2.
    /// </summary>
    public void Level1()
    {
        SR.sprite = Upgrade1;
    }

    public void Level2()
    {
        SR.sprite = Upgrade2;
    }

    public void Level3()
    {
        SR.sprite = Upgrade3;
    }

    public void Level4()
    {
        SR.sprite = Upgrade4;
    }

    public void Level5()
    {
        SR.sprite = Upgrade5;
    }

    public void Level6()
    {
        SR.sprite = Upgrade6;
    }

    public void Level7()
    {
        SR.sprite = Upgrade7;
    }

    public void Level8()
    {
        SR.sprite = Upgrade8;
    }

    public void Level9()
    {
        SR.sprite = Upgrade9;
    }

    public void Level10()
    {
        SR.sprite = Upgrade10;
    }

    public void Level11()
    {
        SR.sprite = Upgrade11;
    }

    public void Level12()
    {
        SR.sprite = Upgrade12;
    }




}
