// One item of the shop: its price as shown, its name for the offers, its text (lines: caption, short, full...) in every language
public class ShopDescItem
{
    public string price;
    public string[] description;
    public LocalizedText offerName;

    public ShopDescItem(string price, LocalizedText offerName, LocalizedText description)
    {
        this.price = price;
        this.offerName = offerName;
        this.description = description.values;
    }
}
