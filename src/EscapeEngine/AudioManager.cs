using UnityEngine;

namespace EscapeEngine
{
    public class AudioManager : MonoBehaviour
    {
        /// <summary>
        /// Plays the clip Resources "Sounds/name" once through the audio source on this object.
        /// </summary>
        public void PlaySound(string soundName)
        {
            AudioSource source = GetComponent<AudioSource>();
            if (source == null)
            {
                source = gameObject.AddComponent<AudioSource>();
            }

            source.PlayOneShot(Resources.Load<AudioClip>("Sounds/" + soundName));
        }
    }
}
