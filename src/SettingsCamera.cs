// The second part of Settings: moving from one camera to the next.
public partial class Settings {

// Hides the current camera and shows the next one of cameras, wrapping round. Callers pass true
// while a plane is set up and false on a crash and for auto-landing; nothing reads the flag.
public virtual void ChangeCamera(bool planeSetup) {
	HideCamera();
	cameraIndex = (cameraIndex + 1) % cameras.Length;
	ShowCamera();
}
}
