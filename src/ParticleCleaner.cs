using UnityEngine;

public class ParticleCleaner : MonoBehaviour
{

  public ParticleCleaner()
  {
  }
	
  // Use this for initialization
  private void Start()
  {
    // 持っているParticleSystemを取得
    var ps = GetComponent<ParticleSystem>();

    // 自分を消去する
    Object.Destroy(gameObject, ps.duration + 1);
  }
	
  // Update is called once per frame
  private void Update()
  {
  }
}
