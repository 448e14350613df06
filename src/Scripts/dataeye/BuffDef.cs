/*
 * Holds one buff entry parsed from a colon-separated text of three unsigned numbers. The fields
 * stay 0 until Parse succeeds.
 */
using System;

public class BuffDef
{
	private uint _type;

	private uint _millSeconds;

	private uint _distance;

	public uint type
	{
		get
		{
			return _type;
		}
	}

	public uint millSeconds
	{
		get
		{
			return _millSeconds;
		}
	}

	public uint distance
	{
		get
		{
			return _distance;
		}
	}

	public BuffDef()
	{
	}

	public void Parse(string str)
	{
		// Example: "3:2000:150" gives type 3, millSeconds 2000 and distance 150. Text with fewer
		// than three parts leaves the fields unchanged, and extra parts are ignored.
		string[] array = str.Split(':');
		if (array.Length >= 3)
		{
			_type = uint.Parse(array[0]);
			_millSeconds = uint.Parse(array[1]);
			_distance = uint.Parse(array[2]);
		}
	}
}
