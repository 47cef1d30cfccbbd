// The rules of prices and shop items that every purchase rests on.
using System;
using Xunit;

public class PriceAndItemTests
{
	static Price price(PriceType type, string quantity)
	{
		return new Price { Type = type, Quantity = quantity };
	}

	[Fact]
	public void DeltaCurrencyChargesOnlyBloodAndTokens()
	{
		int blood, tokens;
		// Only Blood and Tokens prices charge, each into its own out value; an ad price charges
		// nothing, and Quantity is parsed as an int, so non-digits throw FormatException.
		price(PriceType.Blood, "30").DeltaCurrency(out blood, out tokens);
		Assert.Equal((30, 0), (blood, tokens));
		price(PriceType.Tokens, "25").DeltaCurrency(out blood, out tokens);
		Assert.Equal((0, 25), (blood, tokens));
		price(PriceType.PaymentAd, "5").DeltaCurrency(out blood, out tokens);
		Assert.Equal((0, 0), (blood, tokens));
		Assert.Throws<FormatException>(() => price(PriceType.Blood, "ten").DeltaCurrency(out blood, out tokens));
	}

	[Fact]
	public void DisplayTextPicksTheAdFreeAndQuantityKeys()
	{
		// Either ad type reads ADFREE whatever its quantity; otherwise 0 reads FREE and any other
		// amount QUANTITY.
		Assert.Equal("General/ADFREE", price(PriceType.PaymentAd, "5").DisplayText());
		Assert.Equal("General/ADFREE", price(PriceType.SampleAd, "0").DisplayText());
		Assert.Equal("General/FREE", price(PriceType.Blood, "0").DisplayText());
		Assert.Equal("General/QUANTITY", price(PriceType.Tokens, "12").DisplayText());
	}

	[Fact]
	public void GetPriceFollowsLockAndLevel()
	{
		Price unlock = price(PriceType.Tokens, "9");
		Item item = new Item { Id = "WP_TEST", Type = ItemType.Weapon, TotalLevels = 5, UnlockPrice = unlock,
			Price = new[] { price(PriceType.Blood, "1"), price(PriceType.Blood, "2"), price(PriceType.Blood, "3") } };

		// A locked item costs its unlock price, or nothing when that is null.
		item.Locked = true;
		Assert.Equal(unlock, item.GetPrice());
		item.UnlockPrice = null;
		Assert.Null(item.GetPrice());

		item.Locked = false;
		// Unlocked, levels beyond the price list use its last entry, so level 4 gives 3; at
		// TotalLevels, 5, a weapon has no price, but a Transient item keeps the last one.
		Assert.Equal("1", item.GetPrice().Value.Quantity);
		item.CurrentLevel = 4;
		Assert.Equal("3", item.GetPrice().Value.Quantity);
		item.CurrentLevel = 5;
		Assert.Null(item.GetPrice());
		item.Type = ItemType.Transient;
		Assert.Equal("3", item.GetPrice().Value.Quantity);
	}

	[Fact]
	public void BonusAndAmmoGrowWithLevel()
	{
		Item item = new Item { StartAmmo = 10, AmmoUpgrade = 5, Id = "WP_TEST" };
		// With no Bonus array the bonus is null and ammo is StartAmmo; bonus clamps to its last
		// entry, and ammo adds AmmoUpgrade per level: 10 + 2 × 5 = 20.
		Assert.Null(item.GetBonus());
		Assert.Equal(10, item.GetAmmo());

		item.Bonus = new[] { new Bonus { Quantity = 10 }, new Bonus { Quantity = 20 } };
		item.CurrentLevel = 4;
		Assert.Equal(20, item.GetBonus().Quantity);
		item.CurrentLevel = 2;
		Assert.Equal(20, item.GetAmmo());
	}

	[Fact]
	public void PropertyValuesSkipTheLimitsRow()
	{
		Item item = new Item { Properties = new[] { "DAMAGE", "SPEED" } };
		Assert.Null(item.GetPropertyValues());
		Assert.Null(item.GetProperyLimits());

		// The last row holds limits and the others are per level, read at level minus one with
		// level 0 on row 0: level 3 gives {3, 30}, level 9 clamps to {4, 40}.
		item.PropertyValues = new int[,] { { 1, 10 }, { 2, 20 }, { 3, 30 }, { 4, 40 }, { 9, 90 } };
		Assert.Equal(new[] { 1, 10 }, item.GetPropertyValues());
		item.CurrentLevel = 3;
		Assert.Equal(new[] { 3, 30 }, item.GetPropertyValues());
		item.CurrentLevel = 9;
		Assert.Equal(new[] { 4, 40 }, item.GetPropertyValues());
		Assert.Equal(new[] { 9, 90 }, item.GetProperyLimits());
	}

	[Fact]
	public void WeaponIdsMapBothWays()
	{
		// An unknown string maps to 1, ids 7 and 11 both map to the revolver, and 13 gives an
		// empty string.
		Assert.Equal(8, GameData.WeaponIdFromString("WP_BOOMSTICK"));
		Assert.Equal(1, GameData.WeaponIdFromString("WP_UNKNOWN"));
		Assert.Equal("WP_REVOLVER", GameData.WeaponIdFromInt(7));
		Assert.Equal("WP_REVOLVER", GameData.WeaponIdFromInt(11));
		Assert.Equal("", GameData.WeaponIdFromInt(13));
	}
}
