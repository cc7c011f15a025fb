// Stand-in for the UnityRandom plug-in: weighted shuffle bags drawn without replacement (numbers from UnityEngine.Random).
using System;
using System.Collections.Generic;
using URandom;

public class UnityRandom
{
	// Each key goes into the bag as many times as its value says.
	public ShuffleBagCollection<float> ShuffleBag(Dictionary<float, int> weights)
	{
		ShuffleBagCollection<float> bag = new ShuffleBagCollection<float>();
		foreach (KeyValuePair<float, int> pair in weights)
			bag.Add(pair.Key, pair.Value);
		return bag;
	}
}

namespace URandom
{
	public class ShuffleBagCollection<T>
	{
		readonly List<T> items = new List<T>();
		int left; // items[0..left) are still in the bag

		internal void Add(T item, int count)
		{
			for (int i = 0; i < count; i++)
				items.Add(item);
			left = items.Count;
		}

		// Draws one item; when the bag is empty it is refilled with everything first.
		public T Next()
		{
			if (items.Count == 0)
				throw new InvalidOperationException("The shuffle bag is empty.");
			if (left == 0)
				left = items.Count;
			int i = UnityEngine.Random.Range(0, left);
			T item = items[i];
			left--;
			items[i] = items[left];
			items[left] = item;
			return item;
		}

		public void TrimExcess()
		{
			items.TrimExcess();
		}
	}
}
