/*
 * Tests the draw pages without a running scene. Each page is a component added to a new
 * GameObject, with its text fields and layout objects assigned by hand, and its methods are called
 * directly. NewQianPage gives the two-line layout two Text fields and the four-line layout four,
 * the counts ParseDes is expected to fill.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.ResData;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules the draw rests on, run on the pages' own code with their parts made in place.
public class RuleTests
{
    /// <summary>
    /// count separate Text components, each on its own GameObject.
    /// </summary>
    private static Text[] Texts(int count)
    {
        return Enumerable.Range(0, count).Select(i => new GameObject("Line").AddComponent<Text>()).ToArray();
    }

    private static QianPage NewQianPage()
    {
        QianPage page = new GameObject("QianPage").AddComponent<QianPage>();
        page.m_LevelText = Texts(1)[0];
        page.m_QianCountText = Texts(1)[0];
        page.m_TextType1 = new GameObject("TextType1");
        page.m_TextType1Text = Texts(2);
        page.m_TextType2 = new GameObject("TextType2");
        page.m_TextType2Text = Texts(4);
        return page;
    }

    private static QianData Level(float probability, string[] numbers, string[] verses)
    {
        return new QianData { m_Probability = probability, m_QianNumList = numbers.ToList(), m_DesList = verses.ToList() };
    }

    [Fact]
    public void GetDesPicksTheLevelByRunningWeightsAndTheLotAndVerseByOneIndex()
    {
        QianPage page = NewQianPage();
        Dictionary<string, QianData> pool = new Dictionary<string, QianData>
        {
            { "first", Level(0, new[] { "1" }, new[] { "x y" }) },
            { "second", Level(100, new[] { "2", "3" }, new[] { "a b", "c d e f" }) },
            { "third", Level(0, new[] { "4" }, new[] { "z w" }) }
        };
        // Forty rolls make both lots of the only weighted level likely to come up, while levels
        // weighted 0 must never be picked.
        for (int roll = 0; roll < 40; roll++)
        {
            page.GetDes(pool);
            Assert.Equal("second", page.m_LevelText.text);
            // Lot 2's verse has two words and shows in the two-line layout. Lot 3's four words
            // show in the four-line one.
            string[] shown = (page.m_QianCountText.text == "2" ? page.m_TextType1Text : page.m_TextType2Text).Select(t => t.text).ToArray();
            Assert.Equal(page.m_QianCountText.text == "2" ? new[] { "a", "b" } : new[] { "c", "d", "e", "f" }, shown);
        }
    }

    [Fact]
    public void ParseDesFillsTheTwoOrFourLineLayoutAndBlanksTheRest()
    {
        QianPage page = NewQianPage();
        // Four words select the four-line layout and hide the other one.
        page.ParseDes("a b c d");
        Assert.True(page.m_TextType2.activeSelf);
        Assert.False(page.m_TextType1.activeSelf);
        Assert.Equal(new[] { "a", "b", "c", "d" }, page.m_TextType2Text.Select(t => t.text));
        page.ParseDes("one");
        Assert.True(page.m_TextType1.activeSelf);
        Assert.False(page.m_TextType2.activeSelf);
        // Fewer words than lines leave the remaining lines blank.
        Assert.Equal(new[] { "one", "" }, page.m_TextType1Text.Select(t => t.text));
        page.ParseDes("p q r");
        // Three words still use the two-line layout, and the third word is dropped.
        Assert.Equal(new[] { "p", "q" }, page.m_TextType1Text.Select(t => t.text));
    }

    [Fact]
    public void YaoQianPageShowsTheTimeLeftOnlyDuringTheCooldown()
    {
        YaoQianPage page = new GameObject("YaoQianPage").AddComponent<YaoQianPage>();
        page.m_Ok = new GameObject("Ok");
        page.m_NotOk = new GameObject("NotOk");
        page.m_TimeText = Texts(1)[0];
        // Replaces the shared game data. m_CanChouQian starts false, so the page is in cooldown.
        GameDataSet.Ins = new GameDataSet { m_ChouQianTime = 30 };
        // Update is called directly because no frame loop runs.
        page.Update();
        // 30 seconds into a 180-second cooldown leaves 150, shown as 0:02:30.
        Assert.Equal("0:02:30", page.m_TimeText.text);
        Assert.False(page.m_Ok.activeSelf);
        GameDataSet.Ins.m_ChouQianTime = 170.5f;
        page.Update();
        // 180 - 170.5 = 9.5 seconds left, shown as 0:00:09 with the fraction dropped.
        Assert.Equal("0:00:09", page.m_TimeText.text);
        GameDataSet.Ins.m_CanChouQian = true;
        page.Update();
        // Once drawing is allowed, the Ok part shows whatever the time.
        Assert.True(page.m_Ok.activeSelf);
        Assert.False(page.m_NotOk.activeSelf);
    }
}
