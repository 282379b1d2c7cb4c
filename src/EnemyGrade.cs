/*
 * Stores an enemy's grade and a current grade phase as two integers.
 */
using UnityEngine;
public class EnemyGrade : MonoBehaviour
{
    [Header("Only edit in Enemies, else { bug++ }")]
    public int grade;

    [Header("Only edit in GM, esle { bug++ }")]
    public int currentGradePhase = 0;


}
