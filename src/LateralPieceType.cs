/*
 * Marks a piece as normal or link through an inspector-set enum.
 */
using UnityEngine;

public class LateralPieceType : MonoBehaviour 
{	
	public enum PieceType{normal, link};
	public PieceType pieceType;
}
