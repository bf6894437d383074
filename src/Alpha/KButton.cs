using UnityEngine;

namespace Alpha {
    public class KButton : KGUI {
        public static AudioClip ClickDefaultSfx;
    }
}
