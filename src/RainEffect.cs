/*
 * Fits a rain particle effect to a linked plane's speed each physics step, moving the emitter and
 * scaling particle velocity and opacity; Start stores the original alphas so scaling never
 * compounds.
 */
using UnityEngine;

[System.Serializable]
public class RainEffect : MonoBehaviour {
	
	private ParticleEmitter particle;
	private ParticleSystem system;
	private ParticleAnimator animator;
	
	public PlaneMovement planeMovement;

	private float[] origAlphas = new float[5];
	// Use this for initialization
	public virtual void Start () {
		particle = (ParticleEmitter) gameObject.GetComponent(typeof(ParticleEmitter));
		system = (ParticleSystem) gameObject.GetComponent(typeof(ParticleSystem));
		animator = (ParticleAnimator) gameObject.GetComponent(typeof(ParticleAnimator));
		for(int i=0; i<animator.colorAnimation.Length; i++) origAlphas[i] = animator.colorAnimation[i].a;
	}
	
	// Update is called once per frame
	public virtual void  FixedUpdate (){
		if(planeMovement){
			// Speed 5000 gives 120 here, capped at 185; that yields a z offset of 80 (at least 10)
			// and a height of 66 (kept within 20 to 70).
			float speed = planeMovement.speed*0.02f + 20;
			speed = Mathf.Min(speed,185);
			
			Vector3 velocity = particle.localVelocity;
			velocity.z = -speed;
			particle.localVelocity = velocity;
			float np = speed - 40;
			np = Mathf.Clamp (np,10,np);
			Vector3 localPos = gameObject.transform.localPosition;
			localPos.z = np;
			gameObject.transform.localPosition = localPos;
			localPos = gameObject.transform.localPosition;
			localPos.y = Mathf.Clamp (speed*0.55f,20,70);
			gameObject.transform.localPosition = localPos;
			
			Color[] alphas = animator.colorAnimation;
			for(int i=0; i<animator.colorAnimation.Length; i++){
				// Slower rain is more opaque: 50/speed clamped to 1..2 doubles alpha at speed 25
				// and leaves it unchanged from 50 up.
				float factor = Mathf.Clamp(50/speed,1,2);
				alphas[i].a = origAlphas[i]*factor;
			}
			animator.colorAnimation = alphas;
		}
	}
	public virtual void Main(){}
}
