/*
 * The kinds of shop item in the item table, and the ways a price is paid.
 */
public enum ItemType
{
    Weapon,
    Upgrade,
    LuckyCharm,
    Revive,
    Transient
}

public enum PriceType
{
    Blood,
    Tokens,
    PaymentAd,
    SampleAd
}
