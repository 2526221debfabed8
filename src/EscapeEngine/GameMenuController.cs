using UnityEngine;

namespace EscapeEngine
{
    public class GameMenuController : MonoBehaviour
    {
        public void MakeTransition(string sceneName)
        {
            Application.LoadLevel(sceneName);
        }
    }
}
