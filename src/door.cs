/*
 * Handles the player touching a door. The door's own tag picks the transition, which updates the
 * shared counters ui_text.FLOOR and prevFloor, and for area doors also the DUNGEON letter. It then
 * sets either ui_fade.downWorld or ui_fade.upWorld. If a case does not match, nothing changes.
 */
using UnityEngine;

public class door : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnCollisionEnter(Collision col){
		// Collisions with anything not tagged Player are ignored.
		if(col.gameObject.tag == "Player"){
			// Here tag is this door's own tag, not the colliding object's.
			if(tag == "door_down"){
				// prevFloor keeps the floor being left, set before FLOOR changes on every
				// transition.
				ui_text.prevFloor = ui_text.FLOOR;
				ui_text.FLOOR++;
				ui_fade.downWorld = true;
			}else if(tag == "door_up"){
				// Only when enter is true and the orb is not held can an up door refuse to open.
				if(ui_text.enter && !orb.get_orb){
					// On these floors, leaving upward without the orb only shows a message, e.g.
					// FLOOR 32. FLOOR and prevFloor stay as they are and no fade flag is set.
					if(ui_text.FLOOR==15||ui_text.FLOOR==20||ui_text.FLOOR==25||ui_text.FLOOR==32||ui_text.FLOOR==35||ui_text.FLOOR==40){
						ui_text.TEXT = "You forgot something!";
					}else{
						ui_text.prevFloor = ui_text.FLOOR;
						ui_text.FLOOR--;
						ui_fade.upWorld = true;
					}
				}else{
					ui_text.prevFloor = ui_text.FLOOR;
					ui_text.FLOOR--;
					ui_fade.upWorld = true;
				}
			}else if(tag == "door_castle"){
				if(ui_text.DUNGEON == "O"){
					ui_text.DUNGEON = "C";
					ui_text.prevFloor = ui_text.FLOOR;
					ui_text.FLOOR = 5;
					ui_fade.upWorld = true;
				}else if (ui_text.DUNGEON == "I"){
					ui_text.DUNGEON = "C";
					ui_text.prevFloor = ui_text.FLOOR;
					ui_text.FLOOR = 10;
					ui_fade.upWorld = true;
				}else if (ui_text.DUNGEON == "H"){
					ui_text.DUNGEON = "C";
					ui_text.prevFloor = ui_text.FLOOR;
					ui_text.FLOOR = 15;
					ui_fade.upWorld = true;
				}				
			}else if(tag == "door_ocean"){
				// From C, going down is blocked while final is true. From J the door leads up to
				// floor 19.
				if(ui_text.DUNGEON == "C" && ui_text.final == false){
					ui_text.DUNGEON = "O";
					ui_text.prevFloor = ui_text.FLOOR;
					ui_text.FLOOR = 16;
					ui_fade.downWorld = true;
				}else if (ui_text.DUNGEON == "J"){
					ui_text.DUNGEON = "O";
					ui_text.prevFloor = ui_text.FLOOR;
					ui_text.FLOOR = 19;
					ui_fade.upWorld = true;
				}
			}else if(tag == "door_jungle"){
				if(ui_text.DUNGEON == "O"){
					ui_text.DUNGEON = "J";
					ui_text.prevFloor = ui_text.FLOOR;
					ui_text.FLOOR = 21;
					ui_fade.downWorld = true;
				}	
			}else if(tag == "door_iceage"){
				if(ui_text.DUNGEON == "C" && ui_text.final == false){
					ui_text.DUNGEON = "I";
					ui_text.prevFloor = ui_text.FLOOR;
					ui_text.FLOOR = 26;
					ui_fade.downWorld = true;
				}else if (ui_text.DUNGEON == "M"){
					// Floor 30 may be unvisited, so the way back takes the down path, which picks
					// its layout on a first visit.
					ui_text.DUNGEON = "I";
					ui_text.prevFloor = ui_text.FLOOR;
					ui_text.FLOOR = 30;
					ui_fade.downWorld = true;
				}			
			}else if(tag == "door_mine"){
				if(ui_text.DUNGEON == "I"){
					ui_text.DUNGEON = "M";
					ui_text.prevFloor = ui_text.FLOOR;
					ui_text.FLOOR = 33;
					ui_fade.downWorld = true;
				}	
			}else if(tag == "door_hell"){
				// The hell door opens only from C, and only once ORB reaches 5.
				if(ui_text.DUNGEON == "C" && ui_text.ORB >= 5){
					ui_text.DUNGEON = "H";
					ui_text.prevFloor = ui_text.FLOOR;
					ui_text.FLOOR = 36;
					ui_fade.downWorld = true;
				}	
			}
		}
	}
}
