using UnityEngine;

/// <summary>
/// Fills the position tables that the floor's own spawn script reads, as x, z pairs on the same
/// 60 by 60 layout as spawn_Base; the castle and Ice Age tables already hold theirs.
/// </summary>
public class spawn_Pos : MonoBehaviour {

	public void set_position () {
		if (GetComponent<spawn_Boss>() != null) {
			spawn_Boss.chara_pos = spawn_Base.chara_pos;
		} else if (GetComponent<spawn_Sub>() != null) {
			spawn_Sub.chara_pos = new float[,] {{-24.5f,-24.5f}};
			spawn_Sub.door_pos = new float[,] {{24.5f,24.5f},{-12.5f,-12.5f}};
			spawn_Sub.merchant_pos = new float[,] {{24.5f,0},{-24.5f,0},{0,24.5f}};
			spawn_Sub.montem_pos = spawn_Base.montem_pos;
		} else if (GetComponent<spawn_terrain>() != null) {
			spawn_terrain.door_pos = new float[,] {{24.5f,24.5f},{-24.5f,-24.5f}};
			spawn_terrain.merchant_pos = new float[,] {{24.5f,0},{-24.5f,0},{0,-24.5f}};
			spawn_terrain.montem_pos = spawn_Base.montem_pos;
			spawn_terrain.height = spawn_IceAge.height;
		}
	}
}
