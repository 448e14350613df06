/// <summary>
/// Four item source kinds, numbered explicitly from 1 to 4.
/// </summary>
public enum ItemGetWayType
{
	wujing = 1,
	xianshi = 2,
	tuanzhan = 3,
	shengcun = 4
}
