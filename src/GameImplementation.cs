using UnityEngine;
using UnityEngine.UI;
#if UNITY_5_4_OR_NEWER
using UnityEngine.SceneManagement;
#endif
using GameSparks.Core;
using GameSparks.Api.Responses;
using GameSparks.Api.Requests;

public class GameImplementation : UFPSBehaviour
{
}
