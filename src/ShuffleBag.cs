using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws items at random without putting them back; once empty it is refilled with everything added.
/// </summary>
public class ShuffleBag<T> {
	private List<T> items;
	private List<T> left;

	public ShuffleBag(int _size) {
		items = new List<T>(_size);
		left = new List<T>(_size);
	}

	public void Add(T _item, int _count) {
		for (int i = 0; i < _count; i++) {
			items.Add(_item);
			left.Add(_item);
		}
	}

	public T getNext() {
		if (left.Count == 0) {
			left.AddRange(items);
		}
		int index = Random.Range(0, left.Count);
		T item = left[index];
		left.RemoveAt(index);
		return item;
	}
}
