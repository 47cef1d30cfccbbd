// The economy's rules and error paths, each kept on the backend through GameTransaction.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EconomyTests : SceneTest
{
	/// <summary>
	/// Amount fills RewardParamInt and id fills RewardParamString; when no nested rewards are
	/// passed, params leaves RewardParamArray an empty array rather than null.
	/// </summary>
	static Reward reward(RewardType type, int amount = 0, string id = null, params Reward[] rewards)
	{
		return new Reward { Type = type, RewardParamInt = amount, RewardParamString = id, RewardParamArray = rewards };
	}

	[Fact]
	public void CanAffordChargesOnlyWhatBothBalancesCover()
	{
		LoadAccount();
		int blood, tokens;
		// A 501 blood price against the 500 a loaded account holds is refused, and the next
		// assertion shows the refusal takes nothing.
		Assert.False(GameData.CanAfford(new Price { Type = PriceType.Blood, Quantity = "501" }, out blood, out tokens));
		Assert.Equal(500, GameData.Blood);
		// On success the out values carry the charge split by currency, here (0, 5), and tokens
		// fall from 20 to 15, so CanAfford also charges.
		Assert.True(GameData.CanAfford(new Price { Type = PriceType.Tokens, Quantity = "5" }, out blood, out tokens));
		Assert.Equal((0, 5), (blood, tokens));
		Assert.Equal(15, GameData.Tokens);
	}

	[Fact]
	public void PurchasesOfUpgradesPacksAndUnaffordableWeapons()
	{
		LoadAccount();
		Assert.False(Result(done => GameData.BuyItem(GameData.GetItem("WP_BOOMSTICK"), done)));
		Assert.True(Result(done => GameData.BuyItem(GameData.GetItem("UP_HEALTH_PACKS"), done)));
		Assert.True(Result(done => GameData.BuyItem(GameData.GetItem("TR_BLOOD_PACK"), done)));
		Assert.True(Result(done => GameData.BuyItem(GameData.GetItem("TR_TOKEN_PACK"), done)));

		Reload();
		Assert.True(GameData.GetItem("WP_BOOMSTICK").Locked);
		Assert.True(GameData.HasUnlockedHealthPickups);
		// Worked sums: 500 blood less a 100 charge plus a 500 pack gives 900; 20 tokens less 5
		// plus a 10 pack gives 25.
		Assert.Equal(500 - 100 + 500, GameData.Blood);
		Assert.Equal(20 - 5 + 10, GameData.Tokens);
	}

	[Fact]
	public void RefusedTransactionChangesNothingAndGivesThePriceBack()
	{
		LoadAccount();
		// The transaction bundles a 30 blood charge, a level change and an unlock; when Execute
		// reports failure, neither the charge nor the level change shows, before or after a
		// reload.
		GameTransaction t = new GameTransaction(new Price { Type = PriceType.Blood, Quantity = "30" });
		t.AdjustLevel("UP_HEALTH_PACKS", 1);
		t.SetLockStatus("WP_UNKNOWN", false);

		Assert.False(Result(done => t.Execute(false, done)));
		Assert.Equal(500, GameData.Blood);
		Assert.Equal(0, GameData.GetItem("UP_HEALTH_PACKS").CurrentLevel);
		Reload();
		Assert.Equal(500, GameData.Blood);
		Assert.Equal(0, GameData.GetItem("UP_HEALTH_PACKS").CurrentLevel);
	}

	[Fact]
	public void GiftRewardsSubstituteWhatCannotBeUsedAndMergeCurrency()
	{
		LoadAccount();
		// Blood rises by its own 50 plus 100 and 50 that stand in for the boxcutter unlock and the
		// fists gift, 500 to 700, while tokens take only the nested 3, 20 to 23.
		Reward[] rewards = {
			reward(RewardType.Blood, 50),
			reward(RewardType.Unlock, id: "WP_BOXCUTTER"),
			reward(RewardType.Unlock, id: "WP_CROWBAR"),
			reward(RewardType.GiftItem, 1, "WP_FISTS"),
			reward(RewardType.MultiReward, rewards: new[] { reward(RewardType.Tokens, 3), reward(RewardType.UpgradeLevel, 2, "LC_DEADITE_OFF") }),
		};

		Assert.True(Result(done => GameData.GiftRewards(rewards, 1, done)));
		Assert.Equal(500 + 50 + 100 + 50, GameData.Blood);
		Assert.Equal(23, GameData.Tokens);

		Reload();
		Assert.False(GameData.GetItem("WP_CROWBAR").Locked);
		Assert.Equal(2, GameData.GetItem("LC_DEADITE_OFF").CurrentLevel);
		// The mission id passed with the gift, 1, is marked completed.
		Assert.True(MissionManager.CompletedMissions[1]);
		Assert.Equal(700, GameData.Blood);

		// Unlocked now, the crowbar's own substitute replaces a second unlock.
		Assert.True(Result(done => GameData.GiftReward(reward(RewardType.Unlock, id: "WP_CROWBAR"), -1, done)));
		Assert.Equal(26, GameData.Tokens);
	}

	[Fact]
	public void DailyRewardCyclesAndIsClaimedOncePerDay()
	{
		LoadAccount();
		Assert.True(GameData.HasDailyReward);
		Assert.Equal(1, GameData.ConsecutiveDailyReward);
		// With the streak forced to 9, the claim adds 2 tokens, 20 to 22, and a second claim the
		// same day is refused without paying.
		GameData.ConsecutiveDailyReward = 9;

		Assert.True(Result(done => GameData.DailyReward(done)));
		Assert.Equal(22, GameData.Tokens);
		Assert.False(Result(done => GameData.DailyReward(done)));
		Assert.Equal(22, GameData.Tokens);

		// The claim survives a reload; only once the backend clock is set to another day does the
		// reward return, with the streak at 2.
		Reload();
		Assert.False(GameData.HasDailyReward);
		GameSparksBackend.Clock = () => new System.DateTime(2026, 12, 26);
		Reload();
		Assert.True(GameData.HasDailyReward);
		Assert.Equal(2, GameData.ConsecutiveDailyReward);
	}

	[Fact]
	public void LuckyCharmIsUsedOnlyWithALevelLeft()
	{
		LoadAccount();
		// A charm with no level left is refused; the health-pack charm is accepted, appended to
		// CharmsUsed, and its level reads 0 after a reload.
		Assert.False(Result(done => GameData.UseLuckyCharm(GameData.GetItem("LC_DEADITE_OFF"), done)));
		Assert.True(Result(done => GameData.UseLuckyCharm(GameData.GetItem("LC_HEALTH_PACKS"), done)));
		Assert.Equal(new[] { "LC_HEALTH_PACKS" }, MissionManager.CharmsUsed.Skip(MissionManager.CharmsUsed.Count - 1));

		Reload();
		Assert.Equal(0, GameData.GetItem("LC_HEALTH_PACKS").CurrentLevel);
	}

	[Fact]
	public void UnlockedWeaponCountsGateTheRandomPicks()
	{
		LoadAccount();
		// A fresh account has no unlocked weapon, so both random picks return -1.
		Assert.False(GameData.HasUnlockedWeapon);
		Assert.Equal(-1, GameData.RandomWeapon);
		Assert.Equal(-1, GameData.RandomRangeWeapon);
		Assert.False(GameData.HasUnlockedSpellPieces);
		Assert.True(GameData.EnableAdSampleWeapons);

		GameData.GiftReward(reward(RewardType.Unlock, id: "WP_MACHETE"));
		Assert.True(GameData.HasUnlockedWeapon);
		Assert.False(GameData.HasUnlockedWeapons);
		// With one weapon unlocked, fifty draws of RandomWeapon may only yield 2 or 4;
		// Assert.Subset checks the draws against that set.
		Assert.Subset(new HashSet<int> { 2, 4 }, Enumerable.Range(0, 50).Select(i => GameData.RandomWeapon).ToHashSet());

		GameData.GiftReward(reward(RewardType.Unlock, id: "WP_NAILGUN"));
		Assert.True(GameData.HasUnlockedWeapons);
		Assert.Equal(6, GameData.RandomRangeWeapon);
	}

	[Fact]
	public void SampledWeaponIsOnTrialUntilTheNextOneRelocksIt()
	{
		LoadAccount();
		// SampleWeapon fills this dialog, so its Text and Localize must exist first; the Localize
		// term shows which item was offered.
		SampleDialog dialog = new GameObject("SampleDialog").AddComponent<SampleDialog>();
		dialog.ItemName = new GameObject("ItemName").AddComponent<Text>();
		dialog.ItemName.gameObject.AddComponent<I2.Loc.Localize>();
		Item revolver = GameData.GetItem("WP_REVOLVER");
		bool? sampled = null;

		GameData.SampleWeapon(r => sampled = r, "WP_REVOLVER");
		Assert.Equal("ShopItems/REVOLVER_NAME", dialog.ItemName.GetComponent<I2.Loc.Localize>().Term);
		// Taking the sample reports true and unlocks the revolver on trial at its unlock price;
		// weapon id 7, the revolver, now turns up in random draws.
		dialog.OnTakeButton();
		Assert.True(sampled);
		Assert.True(revolver.IsSampled);
		Assert.False(revolver.Locked);
		Assert.Equal(revolver.UnlockPrice, revolver.GetPrice());
		Assert.Contains(7, Enumerable.Range(0, 200).Select(i => GameData.RandomWeapon));

		Item boomstick = GameData.GetItem("WP_BOOMSTICK");
		// Assigning another sampled weapon relocks the revolver; the boomstick purchase fails, yet
		// the boomstick stays unlocked and sampled.
		GameData.SampledWeapon = boomstick;
		Assert.True(revolver.Locked);
		Assert.False(Result(done => GameData.BuyItem(boomstick, done)));
		Assert.False(boomstick.Locked);
		Assert.True(boomstick.IsSampled);
	}
}
