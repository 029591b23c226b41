public partial class UIShopPage
{
	/// <summary>
	/// Re-initializes every slot with its own item, then flags the video-only ones.
	/// </summary>
	public void Refresh()
	{
		foreach (UIShopSlot slot in slots)
		{
			slot.InitalizeSlot(slot.item);
			if (slot.item.onlyForVideo)
				slot.EnableVideoFlag();
		}
	}
}
