/*
 * Plays each job of the card game end to end through the Play helpers. A test opens a scene, sends
 * tap, hold, down, wait and escape commands, steps frames, then reads object names, sprite names,
 * texts, alphas, positions and PlayerPrefs. Game opens scene 1 and runs one frame. Hand also taps
 * startImage and overwrites the first slots' sprites, so a test fixes its cards instead of relying
 * on the shuffled deal. Each test gets a new PlayerPrefs file, so saved coins, best score or the
 * sound toggle carry across Game calls only within one test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job the game offers, played through the start's scene and commands.</summary>
public class JobTests : Play
{
    [Fact]
    public void LoadingScreenFillsTheSliderCyclesItsDotsAndOpensTheGame()
    {
        // A saved ambience time of 12 lets the test see the loading screen reset it to 0.
        PlayerPrefs.SetFloat("audioTime", 12);
        // Scene 0 holds the loading screen; its Slider and Loading text are fetched before the
        // load replaces the scene, and the test keeps reading the slider through that reference
        // afterwards.
        Program.Open(0);
        Slider slider = Get<Slider>("Slider");
        Text loading = Get<Text>("Loading");
        // After 55 frames the cycling dots stand at one.
        Program.Frames(55);
        Assert.Equal("Loading.", loading.text);
        Assert.Equal(0f, PlayerPrefs.GetFloat("audioTime", -1));
        // The stub's SceneManager.Step adds 0.005 per call, so 180 calls reach 0.9, and the next
        // call opens the loaded scene and sets progress to 1. The 205 frames in all leave room for
        // that, so the slider reads 1, the loading Slider is gone and the game's Mazo exists.
        Program.Frames(150);
        Assert.Equal(1f, slider.value);
        Assert.Null(GameObject.Find("Slider"));
        Assert.NotNull(GameObject.Find("Mazo"));
    }

    [Fact]
    public void MenuPulsesGoAndSlidesTheCameraToTheGameAndBack()
    {
        Game();
        Transform cam = GameObject.Find("Main Camera").transform;
        // 803.79 is the menu's camera height. Ten frames later the go button's pulse has scaled it
        // past 1.1. One second after each tap the camera has finished sliding to 0 or back.
        Assert.Equal(803.79f, cam.localPosition.y);
        Program.Frames(10);
        Assert.True(GameObject.Find("go").transform.localScale.x > 1.1f);
        Do("tap go", "wait 1");
        Assert.Equal(0f, cam.localPosition.y);
        Do("tap volverMenu", "wait 1");
        Assert.Equal(803.79f, cam.localPosition.y);
    }

    [Fact]
    public void StartRemovesTheStartImageFillsTheDeckAndDealsFive()
    {
        Game();
        Do("tap startImage");
        // Tapping startImage clears its start field at once; the deal shows after one more frame.
        Assert.True(Get<startScript>("startImage").start == null);
        Program.Frames(1);
        // There are 19 cards left plus 5 dealt. A distinct count of 24 over the hand and deck
        // names means no card is repeated and none is both dealt and still in the deck.
        Assert.Equal("19", Get<Text>("cartasRest").text);
        string[] hand = Enumerable.Range(1, 5).Select(i => Sprite(Slot(i))).ToArray();
        Assert.DoesNotContain("CartaTransparente", hand);
        Assert.Equal(24, hand.Concat(Get<Mazo>("Mazo").cartas.Select(c => c.name)).Distinct().Count());
    }

    [Fact]
    public void DealingRefillsTheEmptyHandSlots()
    {
        Game();
        // Holding slot 2 for a second discards its card. The Mazo tap refills that blank slot with
        // one card from the deck, so 19 becomes 18.
        Do("tap startImage", "hold " + Slot(2) + " 1");
        Assert.Equal("CartaTransparente", Sprite(Slot(2)));
        Do("tap Mazo");
        Assert.NotEqual("CartaTransparente", Sprite(Slot(2)));
        Assert.Equal("18", Get<Text>("cartasRest").text);
    }

    [Fact]
    public void PlayingCardsTakesAnyFirstCardOnlyANearSecondAndAThirdThatCompletes()
    {
        // 3r is taken as the first card. 8r is five away and refused as the second, 5a is two away
        // and taken, and 4am fills the gap between 3 and 5.
        Hand("3r", "8r", "5a", "4am");
        Do("tap " + Slot(1));
        Assert.Equal("3r", Sprite("Jugada1"));
        Assert.Equal("CartaTransparente", Sprite(Slot(1)));
        Do("tap " + Slot(2));
        Assert.Equal("CartaTransparente", Sprite("Jugada2"));
        Do("tap " + Slot(3), "tap " + Slot(4));
        Assert.Equal("5a", Sprite("Jugada2"));
        Assert.Equal("4am", Sprite("Jugada3"));
        // Within 2.1 seconds every deal( object the moves created has been removed.
        Do("wait 2.1");
        Assert.DoesNotContain(Engine.Objects, g => g.name.StartsWith("deal("));
    }

    [Fact]
    public void APlayOfOneSuitScoresItsHighestTimesTenPlusTwentyAfterASecond()
    {
        // One suit whose highest card is 5 gives 5 × 10 + 20 = 70. That value first shows in
        // puntosJugada while puntos stays 0. A second later it moves into puntos, the play text
        // empties and the table is blanked. One more second removes the shine clones.
        Hand("3r", "4r", "5r");
        PlayFirstThree();
        Do("wait 0.1");
        Assert.Equal("70", Get<Text>("puntosJugada").text);
        Assert.Equal("0", Get<Text>("puntos").text);
        Assert.True(Played("shine") && Played("shineParticles"));
        Do("wait 1");
        Assert.Equal("70", Get<Text>("puntos").text);
        Assert.Equal("", Get<Text>("puntosJugada").text);
        Assert.Equal("CartaTransparente", Sprite("Jugada3"));
        Do("wait 1");
        Assert.DoesNotContain(Engine.Objects, g => g.name.StartsWith("shine") && g.name.EndsWith("(Clone)"));
    }

    [Fact]
    public void APlayedCardReturnsToTheFirstEmptyHandSlot()
    {
        // All five slots are full, so after playing slot 2 the only empty slot is slot 2 itself,
        // and tapping Jugada1 puts 4r back there.
        Hand("3r", "4r", "5r", "6r", "7r");
        Do("tap " + Slot(2), "tap Jugada1");
        Assert.Equal("4r", Sprite(Slot(2)));
        Assert.Equal("CartaTransparente", Sprite("Jugada1"));
    }

    [Fact]
    public void AHoldOverHalfASecondDiscardsThatCardWithItsSound()
    {
        Hand("3r", "4r", "5r", "6r", "7r");
        // A 0.3-second hold is too short, so the card stays. A one-second hold empties only slot
        // 3, leaves slot 2's card in place and starts a destroy sound clone.
        Do("hold " + Slot(3) + " 0.3");
        Assert.Equal("5r", Sprite(Slot(3)));
        Do("hold " + Slot(3) + " 1");
        Assert.Equal("CartaTransparente", Sprite(Slot(3)));
        Assert.Equal("4r", Sprite(Slot(2)));
        Assert.True(Played("destroy"));
    }

    [Fact]
    public void BestScoreRisesWhenBeatenAndIsKept()
    {
        // The best text survives reopening the game scene, so it is kept outside the scene's
        // objects.
        Hand("3r", "4r", "5r");
        PlayFirstThree();
        Do("wait 1.1");
        Assert.Equal("Best: 70", Get<Text>("best").text);
        Game();
        Assert.Equal("Best: 70", Get<Text>("best").text);
    }

    [Fact]
    public void EndingTheRoundOpensTheChestThenPaysAndSavesTheCoins()
    {
        Game();
        // With no play the score is 0, which gets the dark chest, and a second tap after 2 seconds
        // pays. A new player starts at 100 coins, so the payout is the saved total minus 100. The
        // newCoinsText clone and the coins text must both show it.
        Do("tap startImage", "tap terminar");
        Assert.Equal("cofreOscuro", Sprite("terminar"));
        Do("wait 2", "tap terminar");
        int paid = PlayerPrefs.GetInt("coins", 0) - 100;
        Assert.Contains(paid, new[] { 25, 50 });
        Assert.Equal("+" + paid, Get<Text>("newCoinsText(Clone)").text);
        Assert.Equal((100 + paid).ToString(), Get<Text>("coins").text);
    }

    [Fact]
    public void RestartEmptiesTheTableZeroesTheScoreAndDealsAgain()
    {
        // After the scoring, 8a is played into Jugada1 so the table holds a card at the restart.
        // After ending and paying, the restart button is still absent at 3.9 seconds and shows by
        // 4.1. Pressing it zeroes the score, blanks the table and deals five from a full deck,
        // leaving 19. It also puts terminar back with its own sprite at y 41.
        Hand("3r", "4r", "5r", "8a");
        PlayFirstThree();
        Do("wait 1.1", "tap " + Slot(4));
        Do("tap terminar", "wait 2", "tap terminar", "wait 3.9");
        Assert.Null(GameObject.Find("startPrefab(Clone)"));
        Do("wait 0.2");
        Assert.Equal("restart", Sprite("startPrefab(Clone)"));
        Do("down startPrefab(Clone)", "wait 0.1");
        Assert.Equal("0", Get<Text>("puntos").text);
        Assert.Equal("CartaTransparente", Sprite("Jugada1"));
        Assert.Equal("19", Get<Text>("cartasRest").text);
        Assert.DoesNotContain("CartaTransparente", Enumerable.Range(1, 5).Select(i => Sprite(Slot(i))));
        Assert.Equal("terminar", Sprite("terminar"));
        Assert.Equal(41f, GameObject.Find("terminar").transform.localPosition.y);
    }

    [Fact]
    public void TheDeckShopSellsADeckThenChoosingItChangesTheArt()
    {
        Game();
        // The shop sits at camera x 481.5 once half a second has passed, and coinsBaraja shows the
        // starting 100. After 3000 coins are saved, the 0.1-second wait runs frames before the
        // tap. The first tap buys Dragon for exactly 3000, removes its 3000Dragon label and leaves
        // the chosen deck normal. Only the second tap chooses it: Tick moves to y 950, and the
        // deck back, hand cards and blank slot switch to Dragon art.
        Do("tap startImage", "tap baraja", "wait 0.5");
        Assert.Equal(481.5f, GameObject.Find("Main Camera").transform.localPosition.x);
        Assert.Equal("100", Get<Text>("coinsBaraja").text);
        PlayerPrefs.SetInt("coins", 3000);
        Do("wait 0.1", "tap barajaDragon");
        Assert.Equal(0, PlayerPrefs.GetInt("coins", -1));
        Assert.Null(GameObject.Find("3000Dragon"));
        Assert.Equal("normal", PlayerPrefs.GetString("baraja", "normal"));
        Do("tap barajaDragon", "wait 0.1");
        Assert.Equal("Dragon", PlayerPrefs.GetString("baraja", "normal"));
        Assert.Equal(950f, GameObject.Find("Tick").transform.localPosition.y);
        Assert.Equal("cartaDragon", Sprite("Mazo"));
        Image card = Get<Image>(Slot(1));
        Assert.Same(Resources.Load<Sprite>("Dragon/" + card.sprite.name), card.sprite);
        Assert.Same(Resources.Load<Sprite>("Imagenes/barajas/cartaDragonTrans"), Get<Image>("Jugada1").sprite);
        Do("tap volverBaraja", "wait 0.5");
        Assert.Equal(0f, GameObject.Find("Main Camera").transform.localPosition.x);
    }

    [Fact]
    public void TheScoringOverlayOpensFadesAndClosesByTapOrEscape() => OpensFadesAndCloses("Combinaciones", "678Icon", "Reglas");

    [Fact]
    public void TheRulesOverlayOpensFadesAndClosesByTapOrEscape() => OpensFadesAndCloses("Reglas", "info", "Combinaciones");

    /// <summary>
    /// Runs the open-and-close cycle twice on one overlay, closing first by escape and then by a
    /// tap, so both paths must restore the icon sprite, the original x and the other overlay's full
    /// alpha. On opening, the sprite leaves its icon, the width becomes 488.01 and the other
    /// overlay is hidden. This one fades from under 0.1 to full alpha within a second.
    /// </summary>
    static void OpensFadesAndCloses(string overlay, string icon, string other)
    {
        Game();
        Image image = Get<Image>(overlay);
        Vector3 corner = image.transform.localPosition;
        foreach (string close in new[] { "escape", "tap " + overlay })
        {
            Do("tap " + overlay);
            Assert.NotEqual(icon, image.sprite.name);
            Assert.Equal(488.01f, image.rectTransform.sizeDelta.x);
            Assert.Equal(0f, Get<Image>(other).color.a);
            Assert.True(image.color.a < 0.1f);
            Do("wait 1");
            Assert.True(image.color.a >= 1f);
            Do(close, "wait 1");
            Assert.Equal(icon, image.sprite.name);
            Assert.Equal(corner.x, image.transform.localPosition.x);
            Assert.Equal(1f, Get<Image>(other).color.a);
        }
    }

    [Fact]
    public void SoundPlaysTheAmbienceFromItsSavedTimeAndTheToggleIsKept()
    {
        // The ambience resumes at the saved 2.5 seconds. Turning sound off holds through the next
        // Game, and turning it back on saves Sound as 1.
        PlayerPrefs.SetFloat("audioTime", 2.5f);
        Game();
        AudioSource ambience = Get<AudioSource>("ambiente");
        Assert.True(ambience.isPlaying);
        Assert.Equal(2.5f, ambience.time);
        Do("tap Sound");
        Assert.False(ambience.isPlaying);
        Assert.Equal("soundOff", Sprite("Sound"));
        Game();
        Assert.False(Get<AudioSource>("ambiente").isPlaying);
        Do("tap Sound");
        Assert.True(Get<AudioSource>("ambiente").isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound", -1));
    }

    [Fact]
    public void ANewPlayerHasAHundredCoins()
    {
        // With nothing saved, the coin count starts at 100 and is written back.
        Game();
        Assert.Equal("100", Get<Text>("coins").text);
        Assert.Equal(100, PlayerPrefs.GetInt("coins", 0));
    }

    [Fact]
    public void TheControlRoomShowsItsItemsThatTurnSeeThroughAndExplainsItselfOnce()
    {
        // The explanation starts opaque, and IR moves the camera to x -484. A down on an item
        // drops its alpha to 0.3, and leaving by IR restores it. Once the explanation has been
        // tapped it is destroyed and is not rebuilt by the next Game, where Get returns null for
        // the missing object.
        Game();
        Assert.Equal(1f, Get<Image>("controlExplicacion").color.a);
        Do("tap IR");
        Assert.Equal(-484f, GameObject.Find("Main Camera").transform.localPosition.x);
        Do("down controlItem1");
        Assert.Equal(0.3f, Get<Image>("controlItem1").color.a);
        Do("tap IR");
        Assert.Equal(1f, Get<Image>("controlItem1").color.a);
        Do("tap controlExplicacion", "tap volverControl");
        Assert.Equal(0f, GameObject.Find("Main Camera").transform.localPosition.x);
        Assert.Null(GameObject.Find("controlExplicacion"));
        Game();
        Assert.Null(Get<Image>("controlExplicacion"));
    }

    [Fact]
    public void NoAdsRemovesItselfOnceTheFlagIsSet()
    {
        // The noAds object goes within one frame of NoAds being set to 1, without reopening the
        // scene.
        Game();
        Assert.NotNull(GameObject.Find("noAds"));
        PlayerPrefs.SetInt("NoAds", 1);
        Program.Frames(1);
        Assert.Null(GameObject.Find("noAds"));
    }

    [Fact]
    public void ParticlesDrawOnTheForegroundLayer()
    {
        Game();
        Assert.Equal("Foreground", Get<Renderer>("shineParticles").sortingLayerName);
    }
}
