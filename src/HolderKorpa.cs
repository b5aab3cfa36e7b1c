/*
 * Manages the container of bought items: it clears every child when enabled, and DodataHrana caps
 * the count and spaces the children along local z by index.
 */
using UnityEngine;

public class HolderKorpa : MonoBehaviour {

		void OnEnable () {
				if(transform.childCount>0)
				{for(int i=transform.childCount-1;i>-1;i--)
						{
								Destroy(transform.GetChild(i).gameObject);
						}
				}
		}

		public void DodataHrana()
		{
				if (transform.childCount > 50) {
						Destroy(transform.GetChild(transform.childCount-1).gameObject);
				}
				for(int i=0;i<transform.childCount;i++)
				{
						Transform child=transform.GetChild(i);
						// For example, the child at index 10 gets local z 0.3.
						child.localPosition=new Vector3(child.localPosition.x,child.localPosition.y,i*0.03f);
				}
		}
}
