/*
 * Tests the promo menu. Promo types a code, presses check and returns the notice shown, and Money
 * reads the total. A code pays once, its used state survives a restart, and unknown or empty codes
 * pay nothing. A code's value is its second character times 1,000, and matching ignores case but
 * requires the whole code.
 */
using System.Linq;
using Xunit;

public class PromoTests : ShopTest {

	[Fact]
	public void PromoCodePaysOnceThenSaysUsed() {
		Click("BtnMenu_PROMO");
		// The 1,000 welcome reward is the starting balance.
		Assert.Equal(1000, Money);
		Assert.Contains("You just free earned $2,000", Promo("P2AZEF"));
		// 1,000 + 2,000 = 3,000.
		Assert.Equal(3000, Money);
		Assert.Contains("You have already used the promo", Promo("p2azef"));
		Assert.Contains("Cannot find promo", Promo("NOPE12"));
		Assert.Contains("Cannot find promo", Promo(""));
		Assert.Equal(3000, Money);

		Restart();
		Click("BtnMenu_PROMO");
		Assert.Contains("You have already used the promo", Promo("P2AZEF"));
		Assert.Equal(3000, Money);
	}

	[Fact]
	public void PromoValueIsItsSecondCharacterInThousands() {
		PromoManager promos = Management.Instance.promoManager;
		// For example, P81333 has 8 as its second character, so it is worth 8,000.
		Assert.Equal(new[] { "P2AZEF:2000", "P44444:4000", "P81333:8000", "P7dddd:7000" },
			promos.promoItemsList.Select(p => p.code + ":" + p.itemValue));

		// Either case matches a code written with lower-case letters; a code is only matched whole.
		Click("BtnMenu_PROMO");
		Assert.Contains("Cannot find promo", Promo("P7DDD"));
		Assert.Contains("You just free earned $7,000", Promo("p7DdDd"));
		Assert.Contains("You have already used the promo", Promo("P7DDDD"));
		Assert.Contains("Cannot find promo", Promo("P7DDDDD"));
		// 1,000 + 7,000 from the one successful code.
		Assert.Equal(8000, Money);
	}
}
