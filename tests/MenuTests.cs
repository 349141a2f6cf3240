/*
 * Runs the menu scene through Game.Load(0), then checks saved values, UI text and which objects
 * are active, each read by an object path. Load clears PlayerPrefs and the captured console before
 * every test. Any setup lambda runs after the scene boots and before the first frame, so what it
 * writes is what the scene reads when it starts. The tests cover three areas: the quest board's
 * saved percentages, how the shop adds products and pending rewards, and smaller behaviours such
 * as the cross-promotion call and item order.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

// Jobs 21-25 of shared/JOBS.md: the menu scene.
public class MenuTests {
	/// <summary>
	/// Reads one quest slot's saved percentage. The key is the prefix with " =" and the slot
	/// number, so slot 3 reads "Temp_percentage =3". A key that was never saved reads as 0, because
	/// that is the default of PlayerPrefs.GetInt.
	/// </summary>
	static int Percent(int slot) { return Saved("Temp_percentage =" + slot); }

	[Fact]
	public void QuestBoardOffersClaimsFirst() {
		// Fifteen headshots are expected to make slot 3 read 150. TextTotalQuest shows "01" and
		// card 1 offers Claim. Calling resetQuest a second time must leave that claim in place,
		// while card 2 still shows "0%" and no Completed mark.
		Load(0, () => PlayerPrefs.SetInt("Total HeadShot", 15));
		Assert.Equal(150, Percent(3));
		Assert.Equal("01", Text("TextTotalQuest"));
		Assert.True(Active("quest1 (1)/Claim"));
		Get<Quest>("QuestBoard").resetQuest();
		Assert.True(Active("quest1 (1)/Claim"));
		Assert.False(Active("quest1 (1)/Txt_percent"));
		Assert.Equal("10 爆头", Text("quest1 (1)/Task"));
		Assert.Equal(3, Get<Slider>("quest1 (1)/Claim/No").value);
		Assert.Equal(5, Get<Slider>("quest1 (1)/Claim/Price").value);
		Assert.Equal("0%", Text("quest1 (2)/Txt_percent"));
		Assert.False(Active("quest1 (2)/Completed"));
	}

	[Fact]
	public void QuestSlotsReadTheirOwnTotals() {
		// Each total saved here feeds one slot, and the two arrays below pair by position. For
		// example, slot 0 expects 10 and slot 12 expects 100.
		Load(0, () => {
			PlayerPrefs.SetInt("Total Enemies Kills In All Missions", 1);
			PlayerPrefs.SetFloat("Total Time Played", 150);
			PlayerPrefs.SetInt("Total Enemies Kill In Mission1", 3);
			PlayerPrefs.SetInt("Total Enemy In Mission 1", 10);
			PlayerPrefs.SetInt("Total Enemies Kill In Mission2", 30);
			PlayerPrefs.SetInt("Total Enemy In Mission 2", 10);
			PlayerPrefs.SetInt("Total Enemies Kill In Mission14", 4);
			PlayerPrefs.SetInt("Total Enemy In Mission 14", 10);
			PlayerPrefs.SetInt("Total HeadShot", 5);
			PlayerPrefs.SetInt("Total Enemies Kills By Weapon Sniper", 6);
			PlayerPrefs.SetInt("Total Enemies Kills By Weapon Shotgun", 7);
			PlayerPrefs.SetInt("Total Enemies Kills By Weapon AK47", 9);
			PlayerPrefs.SetInt("Total Enemies Kills By Weapon MP5", 11);
			PlayerPrefs.SetInt("Total Enemies Kills By Weapon M4", 48);
			PlayerPrefs.SetInt("Total Enemies Kills By Weapon M1911", 54);
			PlayerPrefs.SetInt("Total Enemies Kills By Weapon FNP", 72);
			PlayerPrefs.SetInt("Total Distance Shot", 13);
			// Sets slot 99's target to zero before the first frame. The slot is then expected to
			// read 0.
			Get<Quest>("QuestBoard").Target[99] = 0;
		});
		int[] slots = { 0, 1, 2, 12, 38, 3, 4, 5, 6, 7, 55, 56, 57, 9, 99 };
		int[] expected = { 10, 20, 30, 100, 40, 50, 60, 70, 90, 110, 80, 90, 120, 130, 0 };
		Assert.Equal(expected, slots.Select(Percent).ToArray());
	}

	[Fact]
	public void CompletedSlotsKeepTheirPercentAndAreNotCounted() {
		// Slot 0 is marked completed with a saved 5, and it must keep that 5 even though 20 kills
		// are saved. The text "02" matches the two cards at 100% or more (200% and 120%) that
		// resetQuest shows afterwards.
		Load(0, () => {
			PlayerPrefs.SetInt("TaskCompleted0", 1);
			PlayerPrefs.SetInt("Temp_percentage =0", 5);
			PlayerPrefs.SetInt("Total Enemies Kills In All Missions", 20);
			PlayerPrefs.SetFloat("Total Time Played", 1200);
			PlayerPrefs.SetInt("Total HeadShot", 12);
			PlayerPrefs.SetInt("Total Distance Shot", 5);
		});
		Assert.Equal(5, Percent(0));
		Assert.Equal("02", Text("TextTotalQuest"));
		Get<Quest>("QuestBoard").resetQuest();
		string[] percents = Enumerable.Range(1, 4).Select(card => Text("quest1 (" + card + ")/Txt_percent")).ToArray();
		Assert.Equal(new[] { "200%", "120%", "50%", "0%" }, percents);
		Assert.True(Active("quest1 (10)/Completed"));
		Assert.True(Active("quest1 (10)/GOOD"));
		Assert.False(Active("quest1 (10)/Text_medal"));
	}

	[Fact]
	public void ShopAddsProductsAndPendingRewards() {
		// A pending RewardCash of 99 saved before the first frame is expected to read 0 after
		// start. Later, a call with no argument adds whatever is pending: cash becomes 450 + 5 =
		// 455 and medals 97 + 3 = 100.
		Load(0, () => PlayerPrefs.SetInt("RewardCash", 99));
		Assert.Equal(0, Saved("RewardCash"));
		BuyProdectIAP shop = Get<BuyProdectIAP>("Shop");
		shop.CashADs("cash450");
		Assert.Equal("450", Text("TxtDoller"));
		PlayerPrefs.SetInt("RewardCash", 5);
		shop.CashADs();
		Assert.Equal(455, Saved("TotalDoller"));
		shop.MedalAdds("97medals");
		PlayerPrefs.SetInt("RewardMedal", 3);
		shop.MedalAdds();
		Assert.Equal("100", Text("Shop/TxtMedal"));
		Assert.Equal(100, Saved("TotalMedal"));
	}

	/// <summary>
	/// Every product name is passed to both methods. Cash names must change only TotalDoller and
	/// medal names only TotalMedal, and an unknown name such as "gems999" changes neither.
	/// </summary>
	[Theory]
	[InlineData("cash210", 210, 0)]
	[InlineData("cash1150", 1150, 0)]
	[InlineData("cash2400", 2400, 0)]
	[InlineData("cash5000", 5000, 0)]
	[InlineData("45medals", 0, 45)]
	[InlineData("250medals", 0, 250)]
	[InlineData("520medals", 0, 520)]
	[InlineData("1200medals", 0, 1200)]
	[InlineData("gems999", 0, 0)]
	public void EachProductAddsItsAmount(string product, int cash, int medals) {
		Load(0);
		Get<BuyProdectIAP>("Shop").CashADs(product);
		Get<BuyProdectIAP>("Shop").MedalAdds(product);
		Assert.Equal(cash, Saved("TotalDoller"));
		Assert.Equal(medals, Saved("TotalMedal"));
	}

	[Fact]
	public void CrossPromotionAsksTheAdsService() {
		Load(0);
		// The call is checked only through the console text that Log captures.
		Get<HuiTui>("HuiTui").HuTui();
		Assert.Contains("ad: cross-promotion", Log.ToString());
	}

	[Fact]
	public void MenuIsCopiedOnce() {
		Load(0);
		// Even after half a second of frames, only one "Menu(Clone)" object may exist.
		Engine.Run(0.5f);
		Assert.Single(Engine.Objects, o => o.name == "Menu(Clone)");
	}

	[Fact]
	public void ItemsAreSortedByStartPosition() {
		Load(0);
		// The expected order comes from the items' start positions, not from their names.
		Assert.Equal(new[] { "ITEM01", "ITEM75", "ITEM64", "ITEM05" }, Get<SortedItems>("Items").items.Select(i => i.itemName));
	}
}
