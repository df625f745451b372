/*
 * Play-mode xUnit tests drive the garage, main menu and first level through the Game helpers,
 * checking scene objects and PlayerPrefs values after each scripted step. Each test starts a
 * scene, or starts empty and seeds PlayerPrefs before loading one, so stored values are in place
 * when the menu scripts first read them. Short waits give the scene time to update before objects
 * are looked up. Several tests depend on the save keys the menu scripts share: TotalCoins,
 * Selected, CarN, CarNColor, LevelNStars, LevelNTime and LevelN.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void G1_BrowserShowsOneCarHidesArrowsAtTheEndsAndSavesTheSelection()
    {
        Start("Garage");
        Do("wait 0.02");
        Assert.NotNull(Find("Car0"));
        Assert.Null(Find("Car1"));
        Assert.Null(Find("LeftArrow"));
        Assert.NotNull(Find("RightArrow"));

        // After two NextCar clicks the browser still shows Car1 with the right arrow gone, and one
        // PrevCar click returns to Car0, so Car1 is the last car.
        Do("click Garage NextCar", "wait 0.02", "click Garage NextCar", "wait 0.02");
        Assert.Null(Find("Car0"));
        Assert.NotNull(Find("Car1"));
        Assert.NotNull(Find("LeftArrow"));
        Assert.Null(Find("RightArrow"));
        Do("click Garage Select");
        Assert.Equal(1, PlayerPrefs.GetInt("Selected"));

        Do("click Garage PrevCar", "wait 0.02");
        Assert.NotNull(Find("Car0"));
        Assert.Null(Find("Car1"));
    }

    [Fact]
    public void G2_BuyingTakesThePriceUnlocksTheCarAndAsksForARating()
    {
        Start();
        // 150 coins minus the 50 left after buying gives a Car1 price of 100.
        PlayerPrefs.SetInt("TotalCoins", 150);
        Do("load Garage", "wait 0.02");
        Assert.NotNull(Find("Car0Selected"));
        Assert.Null(Find("Car0Buy"));
        Do("click Garage NextCar", "wait 0.02");
        Assert.NotNull(Find("Car1Buy"));
        Assert.NotNull(Find("Car1Lock"));

        Do("click Car1 Buy", "wait 0.02");
        Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car1"));
        Assert.NotNull(Find("RatePanel"));
        Assert.Null(Find("Car1Buy"));
        Assert.NotNull(Find("Car1Select"));
        Do("click Garage Select", "wait 0.02");
        Assert.NotNull(Find("Car1Selected"));
        Assert.Null(Find("Car1Select"));
    }

    [Fact]
    public void G2_TooFewCoinsShowsCannotBuyForTwoSecondsAndChangesNothing()
    {
        Start();
        // 99 is one coin short of the 100 price, so the purchase must fail and leave coins and the
        // lock unchanged.
        PlayerPrefs.SetInt("TotalCoins", 99);
        Do("load Garage", "wait 0.02", "click Garage NextCar", "wait 0.02", "click Car1 Buy", "wait 0.02");
        Assert.NotNull(Find("CannotBuy"));
        Assert.Equal(99, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("Car1"));
        Assert.NotNull(Find("Car1Buy"));
        // The wait runs past the two seconds the CannotBuy message stays up.
        Do("wait 2.1");
        Assert.Null(Find("CannotBuy"));
    }

    [Fact]
    public void G3_PaintButtonsSaveTheColourOnlyWhileThePickerIsOn()
    {
        Start("Garage");
        Do("wait 0.02", "click Car0 Gray");
        var car = Find("Car0");
        Assert.Equal((Color)new Color32(201, 120, 0, 255), car.GetComponent<MeshRenderer>().materials[0].color);
        Assert.Equal(4, PlayerPrefs.GetInt("Car0Color"));
        Assert.NotNull(Find("Car0Stats"));

        Do("click Garage NextCar", "wait 0.02");
        Assert.Null(Find("Car0Stats"));
        // Once Car0 is off screen its stats are hidden, and the test checks that a direct Blue
        // call leaves the saved index at 4.
        car.GetComponent<SelectColor>().Blue();
        Assert.Equal(4, PlayerPrefs.GetInt("Car0Color"));

        // Reloading the scene shows that the colour is rebuilt from the saved index and not kept
        // from the old material.
        Do("load Garage", "wait 0.02");
        Assert.Equal((Color)new Color32(201, 120, 0, 255), Get<MeshRenderer>("Car0").materials[0].color);
    }

    [Fact]
    public void G4_TurntableSpinsAndTheCameraFitsTheCarSize()
    {
        Start("Garage");
        Do("wait 0.5");
        var turn = Find("Car0").transform.rotation;
        // A rotation about one axis has w equal to cos(angle/2), so 2·acos(w) recovers the angle;
        // 40 degrees after 0.5 seconds, checked to one decimal place, fits a spin of about 80
        // degrees per second.
        Assert.Equal(40f, 2 * System.MathF.Acos(turn.w) * 180 / System.MathF.PI, 1);
        Assert.Equal(55f, Camera.main.fieldOfView);
        Do("click Garage NextCar", "wait 0.04");
        Assert.Equal(62f, Camera.main.fieldOfView);
    }

    [Fact]
    public void G5_LevelStarsShowTheSavedCountAndClear()
    {
        Start();
        PlayerPrefs.SetInt("Level1Stars", 2);
        Do("load MainMenu", "wait 0.02");
        Assert.Equal("TwoStars", Get<UnityEngine.UI.Image>("Level1Stars").sprite.name);
        var colour = Get<UnityEngine.UI.Image>("Level1Stars").color;
        Assert.Equal((1f, 1f, 1f), (colour.r, colour.g, colour.b));
        // Level2 has no saved stars, so its image has no sprite.
        Assert.Null(Get<UnityEngine.UI.Image>("Level2Stars").sprite);

        Do("load MainMenu");
        Get<LevelStars>("Level1Stars").clear = true;
        Do("wait 0.02");
        Assert.Equal(0, PlayerPrefs.GetInt("Level1Stars"));
    }

    [Fact]
    public void G6_ClearFlagsResetTheLevelAndLockTheCar()
    {
        Start();
        PlayerPrefs.SetFloat("Level1Time", 12.5f);
        PlayerPrefs.SetInt("Level1Stars", 3);
        PlayerPrefs.SetInt("Level1", 1);
        PlayerPrefs.SetInt("Car1", 1);
        Do("load MainMenu");
        // Setting the flag before the wait lets the script see it on a later update and reset
        // Level1's time, stars and unlock key.
        SetField(Get<ClearScript>("ClearLevel1"), "clear", true);
        Do("wait 0.02");
        Assert.Equal(0f, PlayerPrefs.GetFloat("Level1Time"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level1Stars"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level1"));

        PlayerPrefs.SetFloat("Level1Time", 12.5f);
        Do("load Level1");
        Get<PlayerHealth>("Player").clear = true;
        Do("wait 0.02");
        Assert.Equal(0f, PlayerPrefs.GetFloat("Level1Time"));

        Do("load Garage");
        SetField(Get<SelectCar>("Garage").Cars[1].GetComponent<BuyNSelect>(), "clearCar", true);
        Do("click Garage NextCar", "wait 0.02");
        Assert.Equal(0, PlayerPrefs.GetInt("Car1"));
        Assert.NotNull(Find("Car1Lock"));
    }

    [Fact]
    public void G7_MusicKeptByBackToMenuOutlivesTheLoadAndIsSwitchedOff()
    {
        Start("Garage");
        Do("wait 0.02");
        var music = Find("GarageMusic");
        Assert.NotNull(music);
        Do("click Garage BackToMenu");
        Assert.Equal(0, Application.loadedLevel);
        // Unity's overloaded != is false for a destroyed object, so this checks that the music
        // object survived the scene load and was only deactivated.
        Assert.True(music != null);
        Assert.False(music.activeSelf);

        Do("load Garage", "wait 0.02");
        music = Find("GarageMusic");
        // With notdestroy set, the music stays active in the hierarchy after the return to the
        // menu.
        Get<OnLevelLoadDestroy>("GarageMusic").notdestroy = true;
        Do("click Garage BackToMenu");
        Assert.True(music.activeInHierarchy);
    }
}
