/*
 * Plays sound effects by index from the Zvuci array. Each effect has its own public method, so
 * other objects can trigger it by name through SendMessage. The inspector must fill the array in
 * the order these methods assume, indices 0 through 11.
 */
using UnityEngine;

public class SkriptaZvuciNoviDizajn : MonoBehaviour {

	public AudioSource[] Zvuci;
	
	void PustiZvuk(int zvuk){
	
		Zvuci[zvuk].Play();
	
	}
	
	public void pustiButtonClick(){
		PustiZvuk(0);
	}
	
	public void pustiEggCollect(){
		PustiZvuk(1);
	}
	
	public void pustiEggBrake(){
		PustiZvuk(2);
	}
	
	public void pustiGameOver(){
		PustiZvuk(3);
	}
	
	public void pustiGameStart(){
		PustiZvuk(4);
	}
	
	public void pustiJaje1(){
		PustiZvuk(5);
	}
	
	public void pustiJaje2(){
		PustiZvuk(6);
	}
	
	public void pustiJaje3(){
		PustiZvuk(7);
	}
	
	public void pustiJaje4(){
		PustiZvuk(8);
	}
	
	public void pustiKokosPonekad(){
		PustiZvuk(9);
	}
	
	public void pustiPilistoracSound(){
		PustiZvuk(10);
	}
	
	public void pustiZecZaPojavljivanje(){
		PustiZvuk(11);
	}



}
