/// <summary>
/// The card quality numbers, which the scene sets: the main quality's cap a card level, the extra tracks' caps
/// a card level and their cost factors, and the cost of each quality step.
/// </summary>
[System.Serializable]
public class CardDataInfo
{
	/// <summary>The main quality's cap for each card level.</summary>
	public static float CardQualityLevelNum;
	/// <summary>Tracks 0..2: their cap for each card level, and the factor on their cost.</summary>
	public static float CardQualityExtraLevelNum;
	public static float CardQualityExtraLevelCostFactor;
	/// <summary>Tracks 3..5: their cap for each card level, the factor on their cost, and the divisor of the track three below that caps them too.</summary>
	public static float CardQualityHighExtraLevelNum;
	public static float CardQualityHighExtraLevelCostFactor;
	public static float CardQualityHighExtraMainRequest;
	/// <summary>The cost of the step from quality i to i + 1 for a one-star card (entry i); a card pays it times its stars.</summary>
	public static int[] QualityCostArr;

	/// <summary>
	/// The cost of the next upgrade from quality: one step, or up to ten in bulk (all). With limit the steps stop at
	/// maxQuality, so a card at its cap costs 0.
	/// </summary>
	public static int GetQualityCost(bool limit, int star, int quality, int maxQuality, bool all)
	{
		int steps = all ? 10 : 1;
		if (limit && quality + steps > maxQuality)
			steps = System.Math.Max(maxQuality - quality, 0);
		int cost = 0;
		for (int i = quality; i < quality + steps; i++)
			cost += star * QualityCostArr[System.Math.Min(i, QualityCostArr.Length - 1)];
		return cost;
	}
}
