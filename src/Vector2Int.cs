/// <summary>
/// Plain pair of integer x and y fields, with a constructor that sets both.
/// </summary>
public struct Vector2Int
{
	public int x;
	public int y;
	
	public Vector2Int(int X, int Y)
	{
		x = X;
		y = Y;
	}
}
