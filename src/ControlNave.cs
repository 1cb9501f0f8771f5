/*
 * Moves this object from the left joystick once enabled, and reacts to trigger hits by the other
 * collider's name. Some names only play a sound, "HeartEnergy" is a win, and "Troll", "Final" or
 * any unlisted name is a loss that Decide handles. The power-sphere count and level persist across
 * scenes through PlayerPrefs: Start reads them, and each win or loss writes them back. Movement
 * stays off until ActivaBandera is called.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
[System.Serializable]
public class ControlNave : MonoBehaviour
{
       public int nivel;
       public Image texturaWin;
       public GameObject explosion;
       float inerciaY;
       float inerciaX;
      int esferasPoder;
      public JoystickJAVA joystickLeft;
      public JoystickJAVA joystickRight;
      public GameObject cueva;
      public GameObject explosionMuerte;
      public GameObject finalFail;
      public GameObject enemigo;
      public GameObject bocina;
      public GameObject esfera;
      public GameObject luzParticulas;
      public GameObject humoParticulas;
      public GameObject logoLoser;
      public Text textoLoser;
      public bool banderaActiva;
      void Update ()
      {
            if(banderaActiva==true){
             
            
                
          Vector2 directionLeft = joystickLeft.JoystickPosition;
          Vector2 directionRight= joystickRight.JoystickPosition;
          float axisYleft = directionLeft.y *0.7f;
          float axisXleft = directionLeft.x;
          // Vertical input is damped to 70% and negated, so translating "down" by a negative
          // amount moves up: y=1 gives -185.5*deltaTime, which moves about 185.5 units per second
          // upward in local space.
          inerciaY = axisYleft * -265 * Time.deltaTime;
          // Horizontal motion is applied along local left, so x=1 at 60 fps moves about 3.6 units
          // per frame leftward.
          inerciaX = axisXleft * 215 * Time.deltaTime;
          transform.Translate (Vector3.down * inerciaY);
          transform.Translate (Vector3.left * inerciaX);
        }
        }
      
        /// <summary>
        /// This is the only place movement is switched on; Start resets the flag to false.
        /// </summary>
        public void ActivaBandera(){
         banderaActiva=true;
        
        }
     /// <summary>
     /// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so the waits in the win branch
     /// delay the scene change without freezing the game.
     /// </summary>
     IEnumerator  OnTriggerEnter(Collider colisionador){
         
              
              if(colisionador.name=="Find"){
                 
                  bocina.SendMessage("PlayAudioFind");
              }
              else if(colisionador.name=="ActivaCola"){
              
              
              }
              else if(colisionador.name=="ColisionPorton"){
               
               
               }
               else if(colisionador.name=="Tambor"){
               bocina.SendMessage("PlayAudioTambor");
               
               }
               else if(colisionador.name=="Suspenso"){
               
                  bocina.SendMessage("PlayAudioSuspenso");
              }
              
              else if(colisionador.name=="HeartEnergy"){
              colisionador.gameObject.GetComponent<Renderer>().material.color= Color.green;
             esferasPoder++;
             PlayerPrefs.SetInt("esferasPoder",esferasPoder);
                  
                // The level is re-read from PlayerPrefs before incrementing, so a stored 9 becomes
                // 10 and leads to the "Winner" scene.
                nivel=PlayerPrefs.GetInt("nivel");
                nivel++;
                PlayerPrefs.SetInt("nivel",nivel);
                
                bocina.SendMessage("PlayAudioVictoria");
              GameObject expMuerte=Instantiate(explosionMuerte,this.transform.position,Quaternion.identity);
              Destroy(expMuerte,11);
              // Hides the sphere and its effects and disables the sphere's collider.
              esfera.gameObject.GetComponent<Collider>().enabled=false;
              esfera.gameObject.GetComponent<Renderer>().enabled=false;
              luzParticulas.GetComponent<Renderer>().enabled=false;
              humoParticulas.GetComponent<Renderer>().enabled=false;
                
                cueva.SendMessage("Reversa");
              // The two waits total 11 seconds before the scene loads, the same lifetime given to
              // the explosion above.
              yield return new WaitForSeconds(1);
              enemigo.SendMessage("PlayAudioMuerte");
              texturaWin.sprite=(Sprite)Resources.Load("win",typeof(Sprite));
              yield return new WaitForSeconds(10);
              // Only exactly 10 loads "Winner"; every other level goes to "Commercial".
              if(nivel==10)
              Application.LoadLevel("Winner");
              else
              Application.LoadLevel("Commercial");
              
          }
               else if(colisionador.name=="Troll")
              {
              GameObject expFail=Instantiate(explosion,this.transform.position,Quaternion.identity);
              Destroy(expFail,6);
              enemigo.SendMessage("PlayAudioRisa");
               StartCoroutine(Decide());
               }
               else if(colisionador.name=="Final"){
               GameObject expFail=Instantiate(explosion,this.transform.position,Quaternion.identity);
               Destroy(expFail,6);
               enemigo.SendMessage("PlayAudioRisa");
               StartCoroutine(Decide());
             }
             
             else{
                  // Any collider name not matched above is treated as a crash.
                  bocina.SendMessage("PlayAudioGolpe");
                  GameObject exp=Instantiate(explosion,this.transform.position,Quaternion.identity);
                  Destroy(exp,12);
                   StartCoroutine(Decide());
               }
             }
    
           
      
      /// <summary>
      /// Spends one sphere, shows the remaining count, hides the sphere and particles in stages
      /// over about 7 seconds, then picks the next scene. Example: 1 sphere becomes 0 and loads
      /// "Gameover"; 3 becomes 2 and loads "Fail".
      /// </summary>
      public IEnumerator Decide(){
      
       esferasPoder--;
      PlayerPrefs.SetInt("esferasPoder",esferasPoder);
        
        esfera.gameObject.GetComponent<Collider>().enabled=false;
        logoLoser.gameObject.SetActive(true);
        textoLoser.gameObject.SetActive(true);
        textoLoser.text=esferasPoder.ToString();
        
       bocina.SendMessage("PlayAudioExplosion");
       cueva.SendMessage("Reversa");
       yield return new WaitForSeconds (1);
        bocina.SendMessage("PlayAudioFail");
        
        esfera.gameObject.GetComponent<Renderer>().enabled=false;
        
       
        yield return new WaitForSeconds(2);
        luzParticulas.GetComponent<Renderer>().enabled=false;
        humoParticulas.GetComponent<Renderer>().enabled=false;
       
        yield return new WaitForSeconds(4);
        if(esferasPoder<1)
        Application.LoadLevel("Gameover");
        else
         Application.LoadLevel("Fail");
         
         
         
      }
     
      void Start(){
         // GetInt returns 0 for a missing key, so a fresh profile starts with 0 spheres at level
         // 0.
         esferasPoder=PlayerPrefs.GetInt("esferasPoder");
         nivel=PlayerPrefs.GetInt("nivel");
                banderaActiva=false;
                
            
      
      }
     
    }
