/*
 * A static flag, GameStart, that is false until something sets it.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

    public static bool GameStart;
}
