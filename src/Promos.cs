/*
 * Holds an enum of 33 promo codes, each made of P, a digit from 2 to 9, and four letters or
 * digits; the class itself has no behaviour.
 */
using UnityEngine;

public class Promos : MonoBehaviour {

	public enum Promo 
	{
		P2AZEF,
		P3F98Z,
		P4FI3Z,
		P5TYZ0,
		P6GHT8,
		P7AGZ8,
		P8D456,
		P9T4AB,
		
		P2TZEF,
		P3FY8Z,
		P4FA3Z,
		P5THZ0,
		P6GDT8,
		P7HDZ8,
		P8DDS6,
		P9TFGB,
		
		P2ADSF,
		P3FSDZ,
		P4GI3Z,
		P5TFF0,
		P6GSS8,
		P7AFF8,
		P8DGH6,
		P9ADDB,
		
		P2AJKK,
		P3FGHH,
		P4FKGJ,
		P5TYDF,
		P6GKHJ,
		P7ADGF,
		P8DHFD,
		P9THHH,
		
		P8RRKL
	};
}
