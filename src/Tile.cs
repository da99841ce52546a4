using UnityEngine;

//棋盤上的一格牌，GameManager 用 _tiles[id] 取得
public class Tile : MonoBehaviour 
{
	public int id;//在 _tiles 的位置：列*x + 行
	public int idTex;//片狀圖號碼 0..24 (5x5 圖集)
	public Vector2 pos;//行、列座標
	public bool type = true;//格子上還有牌
	
	//設置片狀圖，與 refresh01 相同的貼圖位移
	public void Init(int face)
	{
		idTex = face;
		// Face 7 gives offset (0.4, 0.6): column 2, row 1 counted from the top.
		renderer.material.SetTextureOffset("_MainTex", new Vector2(face%5/5.0f, (4-face/5)/5.0f));
	}
	
	//1 選取，0 一般
	public void SetTileTexture(int n)
	{
		renderer.material.color = n == 1 ? Color.yellow : Color.white;
	}
}
