// Stand-in for the Camera Filter Pack image effects: components that only hold their enabled state (nothing is drawn).
using UnityEngine;

/// <summary>
/// These components have no settings and no OnRenderImage. The library's filters render through
/// OnRenderImage and expose public fields for their look, which code here cannot set.
/// </summary>
public class CameraFilterPack_3D_Anomaly : MonoBehaviour { }
public class CameraFilterPack_3D_Binary : MonoBehaviour { }
public class CameraFilterPack_3D_Computer : MonoBehaviour { }
public class CameraFilterPack_3D_Matrix : MonoBehaviour { }
public class CameraFilterPack_3D_Myst : MonoBehaviour { }
public class CameraFilterPack_3D_Snow : MonoBehaviour { }
public class CameraFilterPack_AAA_WaterDrop : MonoBehaviour { }
public class CameraFilterPack_Atmosphere_Rain : MonoBehaviour { }
public class CameraFilterPack_Blizzard : MonoBehaviour { }
public class CameraFilterPack_Distortion_Flag : MonoBehaviour { }
public class CameraFilterPack_Drawing_BluePrint : MonoBehaviour { }
public class CameraFilterPack_Drawing_Crosshatch : MonoBehaviour { }
public class CameraFilterPack_Drawing_Paper : MonoBehaviour { }
public class CameraFilterPack_FX_Ascii : MonoBehaviour { }
public class CameraFilterPack_FX_Funk : MonoBehaviour { }
public class CameraFilterPack_FX_Hexagon_Black : MonoBehaviour { }
public class CameraFilterPack_Gradients_Ansi : MonoBehaviour { }
public class CameraFilterPack_Gradients_Desert : MonoBehaviour { }
public class CameraFilterPack_Gradients_ElectricGradient : MonoBehaviour { }
public class CameraFilterPack_Gradients_FireGradient : MonoBehaviour { }
public class CameraFilterPack_Gradients_Hue : MonoBehaviour { }
public class CameraFilterPack_Gradients_NeonGradient : MonoBehaviour { }
public class CameraFilterPack_Gradients_Rainbow : MonoBehaviour { }
public class CameraFilterPack_Gradients_Stripe : MonoBehaviour { }
public class CameraFilterPack_Gradients_Tech : MonoBehaviour { }
public class CameraFilterPack_Gradients_Therma : MonoBehaviour { }
public class CameraFilterPack_Oculus_NightVision1 : MonoBehaviour { }
public class CameraFilterPack_OldFilm_Cutting1 : MonoBehaviour { }
public class CameraFilterPack_TV_ARCADE : MonoBehaviour { }
public class CameraFilterPack_TV_Old_Movie : MonoBehaviour { }
