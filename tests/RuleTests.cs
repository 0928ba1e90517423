/*
 * Checks the rules the jobs rest on: which second and third cards a play accepts, when cards can
 * be played or taken back, the scores of three-equal and mixed plays, the chest bands, deck prices
 * and the saved deck choice, and the deal notices. Like JobTests it sets cards through Hand. It
 * also writes a component field or PlayerPrefs directly to reach a branch without playing up to
 * it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches the jobs rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void CardsThatCannotMakeAPlayAreRefused()
    {
        // A second card three away from the first.
        Hand("3r", "6a");
        Do("tap " + Slot(1), "tap " + Slot(2));
        Assert.Equal("CartaTransparente", Sprite("Jugada2"));
        // The refused card stays in its hand slot.
        Assert.Equal("6a", Sprite(Slot(2)));

        // A third card after a pair, after a gap of two that it does not fill, and after two in a
        // row that it does not extend.
        foreach (string[] cards in new[] { new[] { "4r", "4a", "5am" }, new[] { "3r", "5a", "6am" }, new[] { "4r", "5a", "7am" } })
        {
            // Each Hand call reopens the game scene, so every case starts with an empty table. The
            // pair 4-4 refuses 5, the gap 3-5 refuses 6, and the run 4-5 refuses 7. The second
            // card is accepted each time.
            Hand(cards);
            PlayFirstThree();
            Assert.Equal(cards[1], Sprite("Jugada2"));
            Assert.Equal("CartaTransparente", Sprite("Jugada3"));
        }
    }

    [Fact]
    public void CardsWaitForTheStartAndAPlayBeingScoredIsNotTakenBack()
    {
        // Before startImage is tapped, tapping a card does not move it.
        Game();
        Get<Image>(Slot(1)).sprite = Resources.Load<Sprite>("Cartas/3r");
        Do("tap " + Slot(1));
        Assert.Equal("CartaTransparente", Sprite("Jugada1"));

        Hand("4r", "4a", "4am");
        PlayFirstThree();
        // Tapping Jugada1 right after the third card, while the play is being scored, leaves 4r in
        // place.
        Do("tap Jugada1");
        Assert.Equal("4r", Sprite("Jugada1"));
    }

    [Fact]
    public void ThreeEqualValuesScoreTheValuePlusTenAndAMixedRunItsLowest()
    {
        // Three 4s give 4 × 10 + 10 = 50. Hand then reopens the scene, so the 30 comes only from
        // the mixed run 3-4-5 as 3 × 10.
        Hand("4r", "4a", "4am");
        PlayFirstThree();
        Do("wait 1.1");
        Assert.Equal("50", Get<Text>("puntos").text);

        Hand("3r", "4a", "5am");
        PlayFirstThree();
        Do("wait 1.1");
        Assert.Equal("30", Get<Text>("puntos").text);
    }

    [Theory]
    [InlineData(299, "cofreOscuro", new[] { 25, 50 })]
    [InlineData(300, "cofreOro", new[] { 150, 225 })]
    [InlineData(400, "cofreDiamante", new[] { 300, 450, 750 })]
    public void TheChestDependsOnTheScore(int score, string chest, int[] payouts)
    {
        Game();
        Do("tap startImage");
        // Writing puntos on slot 1's Cartas component sets the round score directly: 299 gets the
        // dark chest, 300 the gold and 400 the diamond. The second tap pays one of that chest's
        // amounts above the starting 100.
        Get<Cartas>(Slot(1)).puntos = score;
        Do("tap terminar");
        Assert.Equal(chest, Sprite("terminar"));
        Do("tap terminar");
        Assert.Contains(PlayerPrefs.GetInt("coins", 0) - 100, payouts);
    }

    [Fact]
    public void ALockedDeckNeedsEnoughCoins()
    {
        Game();
        // 4999 is one short of GSN's 5000, so two taps neither buy nor choose it. The coins, the
        // price label and the normal deck stay, and 2999 likewise falls one short of Chami's 3000.
        PlayerPrefs.SetInt("coins", 4999);
        Do("wait 0.1", "tap barajaGSN", "tap barajaGSN");
        Assert.Equal(4999, PlayerPrefs.GetInt("coins", 0));
        Assert.NotNull(GameObject.Find("5000GSN"));
        Assert.Equal("normal", PlayerPrefs.GetString("baraja", "normal"));
        PlayerPrefs.SetInt("coins", 2999);
        Do("wait 0.1", "tap barajaChami");
        Assert.Equal(2999, PlayerPrefs.GetInt("coins", 0));
        Assert.NotNull(GameObject.Find("3000Chami"));
    }

    [Fact]
    public void AChosenDeckIsKeptForTheNextGame()
    {
        // Owning Chami and choosing it before the game opens removes its price label, puts Tick at
        // y 800 and deals Chami art with Chami's blank. The score stays 0 after 1.1 seconds, since
        // nothing was played.
        PlayerPrefs.SetInt("chami", 1);
        PlayerPrefs.SetString("baraja", "Chami");
        Game();
        Do("tap startImage", "wait 1.1");
        Assert.Null(GameObject.Find("3000Chami"));
        Assert.Equal(800f, GameObject.Find("Tick").transform.localPosition.y);
        Image card = Get<Image>(Slot(1));
        Assert.Same(Resources.Load<Sprite>("Chami/" + card.sprite.name), card.sprite);
        Assert.Same(Resources.Load<Sprite>("Imagenes/barajas/cartaChamiTransparente"), Get<Image>("Jugada1").sprite);
        Assert.Equal("0", Get<Text>("puntos").text);
    }

    [Fact]
    public void AReturnedCardLeavesTheChosenDecksBlank()
    {
        // With GSN owned, the first tap chooses it. A card played and returned then leaves Jugada1
        // showing GSN's blank.
        PlayerPrefs.SetInt("GSN", 1);
        Hand("3r");
        Do("tap barajaGSN", "wait 2.5", "tap " + Slot(1), "tap Jugada1");
        Assert.Same(Resources.Load<Sprite>("Imagenes/barajas/gsnTrans"), Get<Image>("Jugada1").sprite);
    }

    [Fact]
    public void DealingWithCardsInPlayOrNoneLeftShowsANotice()
    {
        Hand("3r");
        // With a card in play, tapping Mazo shows cartasEnJuego and deals nothing, so 19 stays.
        // The notice fades to 0 within 3 seconds.
        Do("tap " + Slot(1), "tap Mazo");
        Assert.Equal("cartasEnJuego", Sprite("plop"));
        Assert.Equal("19", Get<Text>("cartasRest").text);
        Do("wait 3");
        Assert.True(Get<Image>("plop").color.a <= 0);

        // Once the card is returned and the deck emptied, the notice switches to noCartas at full
        // alpha.
        Do("tap Jugada1");
        Get<Mazo>("Mazo").cartas.Clear();
        Do("tap Mazo");
        Assert.Equal("noCartas", Sprite("plop"));
        Assert.Equal(1f, Get<Image>("plop").color.a);
        var shown = new HashSet<string>();
        // Samples terminar's sprite before each of 72 frames. Both terminar and terminarLuz must
        // appear, so the end button flashes while no cards are left.
        for (int frame = 0; frame < 72; frame++, Program.Frames(1))
            shown.Add(Sprite("terminar"));
        Assert.Equal(new HashSet<string> { "terminar", "terminarLuz" }, shown);
    }
}
