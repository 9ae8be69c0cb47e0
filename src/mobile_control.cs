using UnityEngine;
using GoogleMobileAds.Api;

public class mobile_control : MonoBehaviour {

	public GameObject steeringWheelManager;
	public GameObject sideSteerButtons;
	public GameObject[] PlayerCars;
	public GameObject[] PlayerCarsBodies;
	public UILabel activeCar;
	
	public Color[] Colors;
	public float turnRate = 90f;	// degrees a second at full wheel
	
	public const string interstital    = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    public InterstitialAd interAd;
	
	// Use this for initialization
	void Start () {
	activeCar.text = MainMenu.activeCar.ToString();
	
	//Проверяем тип управления в меню и выбираем соответствующий вариант
		if(PlayerPrefs.GetInt("ControlType") == 1){
			steeringWheelManager.SetActive(true);
			this.gameObject.GetComponent<GuiWheel>().enabled = true;
		}else if (PlayerPrefs.GetInt("ControlType") == 0){
			sideSteerButtons.SetActive(true);
		}
		
		//стартуем машину с выбранным в меню цветом
		PlayerCars[MainMenu.activeCar].SetActive(true);
		// carsColors holds an index into Colors for each car, as saved by SelectColor.
		PlayerCarsBodies[MainMenu.activeCar].renderer.materials[0].color = Colors[MainMenu.carsColors[MainMenu.activeCar]];
		
		gameObject.GetComponent<UILabel>().text = MainMenu.activeLevel.ToString();
		interAd = new InterstitialAd(interstital);
        AdRequest request = new AdRequest.Builder().AddTestDevice(AdRequest.TestDeviceSimulator).AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
        interAd.LoadAd(request);
	}
	
	// a new ad is made at each level start: free the old one when the level goes
	void OnDestroy () {
		interAd.Destroy();
	}
	
	/// <summary>
	/// data[0] is the level index and data[1] the stars earned; progress is saved only when it
	/// improves.
	/// </summary>
	void SaveLevelProgress(int[] data){
		if (MainMenu.levelsProgressNew[data[0]] < data[1]) {
			MainMenu.levelsProgressNew[data[0]] = data[1];
			PlayerPrefsX.SetIntArray("levelsProgressNew", MainMenu.levelsProgressNew);
		}
	}
	
	
	// GuiWheel's data, -1 to 1: turns the player car about its vertical axis.
	void GetDataFromWheel(double data){
		Transform car = PlayerCars[MainMenu.activeCar].transform;
		car.localRotation = Quaternion.Euler(0f, (float)data * turnRate * Time.deltaTime, 0f) * car.localRotation;
	}
	
	 private void ShowInterstitial()
        {
				// Random.Range with ints excludes the upper bound, so this yields 1 or 2 and shows
				// the ad about half the time.
				if (Random.Range(1, 3) == 1) {
					interAd.Show();
				}
				
        }
}
