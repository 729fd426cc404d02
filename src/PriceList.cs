/// <summary>
/// One store product id with the localized price string the store returned for it.
/// </summary>
public class PriceList
{
    public string id;
    public string price;
}
