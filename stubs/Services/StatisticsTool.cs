// Stand-in for the analytics service: logs what was bought and spent.
using UnityEngine;

public class StatisticsTool
{
	public static StatisticsTool instance = new StatisticsTool();

	public void buyGoods (string good, int count, string position) { Debug.Log("stats: bought " + count + " " + good + " at " + position); }
	public void consumeGoods (string good, int count, string position) { Debug.Log("stats: spent " + count + " " + good + " at " + position); }
}
