/*
 * Each frame, Update moves the segment toward waypoints[index] by speed times Time.deltaTime, so a
 * timeScale of 0 halts it. MoveToWaypoint starts index at 1 because the head waypoint is where the
 * segment already stands.
 */
using UnityEngine;
using System.Collections.Generic;

//配對成功時沿著路徑移動的線段 (Unity 裡由它的拖尾畫出連線)
public class DrawLine : MonoBehaviour 
{
	public List<Transform> waypoints = new List<Transform>();
	public float speed = 20f;
	int index;
	bool moving;
	
	//從第一張牌經過轉角移到第二張牌。Compare 已把線段放到第一張牌上，還沒走完的舊路徑就此放棄
	public void MoveToWaypoint()
	{
		while(waypoints[0].position != transform.position)
		{
			waypoints.RemoveAt(0);
		}
		index = 1;
		moving = true;
	}
	
	public void ClearPath()
	{
		waypoints.Clear();
		moving = false;
	}
	
	void Update () 
	{
		if(moving)
		{
			transform.position = Vector3.MoveTowards(transform.position, waypoints[index].position, speed*Time.deltaTime);
			//走到最後一點就清除路徑，下一次配對重新開始
			if(transform.position == waypoints[index].position && ++index == waypoints.Count)
			{
				ClearPath();
			}
		}
	}
}
