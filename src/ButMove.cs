using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles one player step: moves the player marker onto the target tile, fires that tile's event,
/// then applies poison, gold and stairs, and finally asks the world for the next set of movable
/// buttons. Most state is static, so every ButMove instance shares one position, one pending gold
/// value and one set of movement flags.
/// </summary>
public class ButMove : MonoBehaviour {
	/// <summary>
	/// Shared across all instances because it is static; nothing in this class reads or writes it.
	/// </summary>
	public static Vector2 trans;	// Хранение координат для перемещения

	/// <summary>
	/// Target tile of the pending step. These must be set before Move is called, because Move
	/// copies them into StarGenWorld.MapX and MapY. The snake event checks them against a 15 by 8
	/// grid.
	/// </summary>
	public static int x, y;			// Координаты кнопок которые будут двигаться
	/// <summary>
	/// Pending gold as text, set from outside before Move. Move parses and adds it only when it is
	/// not empty, then always resets it to empty, so each value is credited at most once. It must
	/// hold an integer string, or int.Parse throws before the reset.
	/// </summary>
	public static string Gold;		// Для получения золота

	public Sprite player, noth;		// Картинки для отображения персонажа
	/// <summary>
	/// Image of the button that was pressed. Its sprite name is read first in Move and compared to
	/// "RoomUp" to detect the stairs.
	/// </summary>
	public static Image but;		// Картинка кнопки которой происходит перемещение

	public GameObject Armor, Sword, str, spirit, // Части бафов для одевания и переноса на пользователя
		              PlayerArmor, PlayerSword, Playerstr, Playerspirit, PlayerHP; // Части пользователя для переноса бафов
	public Text Money; // Для добавления золота
	string NameEvent; // Получение имени эвента
	/// <summary>
	/// Granted by the Haney event. It is cleared by AntiBaf and on the stairs.
	/// </summary>
	public static bool jump; // Способность ходить через одну кнопку
	/// <summary>
	/// Amount added by the most recent Grass or blood-portal roll. AntiBaf and the stairs subtract
	/// it from the saved Spirit. Each new roll overwrites it rather than adding to it, so only the
	/// last roll can be taken back.
	/// </summary>
	int WeaponSpirit,   // Спираль от травка
		WeaponStreanght;// Сила от мяса
	/// <summary>
	/// These two fields are never read or written in the shown code.
	/// </summary>
	int BafSpirit,   // Спираль от травка дли сброса
		BafStreanght;// Сила от мяса длят сброса

	/// <summary>
	/// Set while the Cup timer, a door or the shop is active. The Cup timer clears it when it ends.
	/// </summary>
	public static bool StopKeyMove; // Останавливает перемещение шарика
	public static bool Mashroom;	// Способность двигаться рандомно
	/// <summary>
	/// time runs the Cup sequence of four timed random moves in Update. RandMove asks for a single
	/// random move on the next frame after Tree.
	/// </summary>
	bool time, RandMove;			// Таймер для эвента Кружка и рандомного перемещения
	int index;						// Для дополнительных перемещений
	float sec;						// Счетчик перемещений

	bool Pois; // Отравление

	// Use this for initialization
	void Start () {
		Mashroom = false;
		jump = false;
		StopKeyMove = false;

		Pois = false;
	}

	/// <summary>
	/// The Cup sequence moves once every 0.15 seconds of unpaused time, four moves in all, so about
	/// 0.6 seconds if nothing interrupts it. If a battle starts in the middle, the sequence is
	/// cancelled and not resumed. In both cases the counters are reset, so the next Cup starts
	/// again from zero.
	/// </summary>
	void Update () {
	// Компаратор для таймера
		if (time) {
		// Если логовая строка выключина дальше время идет
			if (!Buttle.ButtlePlay) {
				sec += Time.deltaTime;

				if (sec >= 0.15f) {
				// Перемещения и выключения таймера после 4 перемещений
					Camera.main.GetComponent<StarGenWorld> ().RandomMoves (Random.Range (1, 5));
					index ++;
					sec = 0;

					// Checked after the increment, so exactly four moves run before movement is
					// unlocked.
					if (index >= 4) {
						StopKeyMove = false;
						sec = 0;
						index = 0;
						time = false;
					}
				}
			}
		// Если логовая строка включина обнуление и выключение таймера
			else {
				StopKeyMove = false;
				sec = 0;
				index = 0;
				time = false;
			}
		}
	// Если вкушилась ягода
		else if (RandMove) {
			Camera.main.GetComponent<StarGenWorld> ().RandomMoves (Random.Range (1, 5));
			RandMove = false;
		}
	}

	/// <summary>
	/// Overload that takes its target from x and y. The sprite name must be read before the marker
	/// sprite is swapped further down.
	/// </summary>
	public void Move() {
		// Read before the tiles change, so the stairs check near the end uses the name of the
		// button that was pressed.
		NameEvent = but.sprite.name; // Получаем имя для проверки

	// Меняем картинку шарика
		StarGenWorld.map [StarGenWorld.MapX, StarGenWorld.MapY].transform.FindChild ("Image").GetComponent<Image> ().sprite = noth;
		// The old tile gets the empty sprite first and the target then gets the player sprite.
		// MapX and MapY still hold the old position until they are updated below, so this order
		// matters.
		StarGenWorld.map [x, y].transform.FindChild ("Image").GetComponent<Image> ().sprite = player;

	// Выключаем кнопку на которой был шарик
		StarGenWorld.map [StarGenWorld.MapX, StarGenWorld.MapY].GetComponent<Button> ().interactable = false;

	// Находим координаты
		StarGenWorld.MapX = x;
		// From here on, MapX and MapY are the new position. The event checks below read map[x, y],
		// which now means the same tile.
		StarGenWorld.MapY = y;

	// Компираторы на наличия типа события
		if (StarGenWorld.map [x, y].GetComponent<MonsterPower> ().enabled) {
			StopKeyMove = true;
			// Письмо о боPой
				GameObject.Find ("Canvas/Log").GetComponent<LogBorder> ().CreateText ("Attack Monster");
			// Боевка
				StarGenWorld.map [x, y].GetComponent<MonsterPower> ().MoveButtle ();
		}
		else {
		// Компараторы на наличие бафа
			if (Armor.active) {
				// Equipping replaces the previous item's bonus instead of adding to it. Strength
				// becomes saved Strnght minus ArmorLast plus the new value. For example, Strnght
				// 12 with ArmorLast 3 and a new armour of 5 gives 12 minus 3 plus 5, which is 14,
				// and ArmorLast becomes 5. A stored value of 0 or less is never subtracted. The
				// new values are parsed from the shared str and spirit pickup labels, and
				// int.Parse throws if the text is not an integer.
				int str = 0, spi = 0;
			// Получение данных
				str = PlayerPrefs.GetInt ("Strnght");
				spi = PlayerPrefs.GetInt ("Spirit");
			// Сохранение брони
				PlayerPrefs.SetInt ("ArmorNew", int.Parse (this.str.transform.FindChild ("Text").GetComponent<Text> ().text)); // Новая броня

				if (PlayerPrefs.GetInt ("ArmorLast") > 0) {
					str -= PlayerPrefs.GetInt ("ArmorLast"); // Вычитываем старую броню
				}

				str += PlayerPrefs.GetInt ("ArmorNew"); // Сохоранение вместе со старой брони
				
				// This is stored only after the subtraction above, so the next pickup removes this
				// item's bonus and not the one before it.
				PlayerPrefs.SetInt ("ArmorLast", int.Parse (this.str.transform.FindChild ("Text").GetComponent<Text> ().text)); // Для дальнейшего вычитывания

			// Сохраняем Spirit
				PlayerPrefs.SetInt ("ArmorNewS", int.Parse (this.spirit.transform.FindChild ("Text").GetComponent<Text> ().text));

				if (PlayerPrefs.GetInt ("ArmorLastS") > 0) {
					spi -= PlayerPrefs.GetInt ("ArmorLastS");
				}

				spi += PlayerPrefs.GetInt ("ArmorNewS");
				
				PlayerPrefs.SetInt ("ArmorLastS", int.Parse (this.spirit.transform.FindChild ("Text").GetComponent<Text> ().text));

			// Сохряние общего состояния
				PlayerPrefs.SetInt ("Strnght", str);
				PlayerPrefs.SetInt ("Spirit", spi);
			
			// Прибавление к игроку
				PlayerArmor.transform.FindChild ("Text").GetComponent<Text> ().text = Armor.transform.FindChild ("Text").GetComponent<Text> ().text;
				Playerstr.transform.FindChild ("Text").GetComponent<Text> ().text = str.ToString ();
				Playerspirit.transform.FindChild ("Text").GetComponent<Text> ().text = spi.ToString ();

			// Письмо о бое
				GameObject.Find ("Canvas/Log").GetComponent<LogBorder> ().CreateText ("Get Armor: +"+Armor.transform.FindChild ("Text").GetComponent<Text> ().text+", Str: +"+str.ToString()+", Spir: +"+spi.ToString());
		}
			// This is a separate if and not an else if, so both armour and sword can apply on one
			// step. Because the sword reads Strnght after the armour has saved it, the two stack
			// correctly. The else-if chain below is attached to this sword check only. If the
			// sword label is active, the Rengen, BAF and eventdoor events on the tile are skipped.
			if (Sword.active) {
				int str = 0, spi = 0;
			// Получение данных
				str = PlayerPrefs.GetInt ("Strnght");
				spi = PlayerPrefs.GetInt ("Spirit");
			// Сохранение меча
				PlayerPrefs.SetInt ("SwordNew", int.Parse (this.str.transform.FindChild ("Text").GetComponent<Text> ().text)); // Новый Меч

				// Uses the same replace-the-previous-bonus rule as armour, but keeps its own
				// SwordLast and SwordLastS keys, so armour and sword bonuses are tracked
				// separately.
				if (PlayerPrefs.GetInt ("SwordLast") > 0) {
					str -= PlayerPrefs.GetInt ("SwordLast"); // Вычитываем старый меч
				}

				str += PlayerPrefs.GetInt ("SwordNew"); // Сохоранение вместе со старым мечем
				PlayerPrefs.SetInt ("SwordLast", int.Parse (this.str.transform.FindChild ("Text").GetComponent<Text> ().text)); // Для дальнейшего вычитывания

				
			// Сохраняем Spirit
				PlayerPrefs.SetInt ("SwordNewS", int.Parse (this.spirit.transform.FindChild ("Text").GetComponent<Text> ().text));

				if (PlayerPrefs.GetInt ("SwordLastS") > 0) {
					spi -= PlayerPrefs.GetInt ("SwordLastS");
				}

				spi += PlayerPrefs.GetInt ("SwordNewS");
				
				PlayerPrefs.SetInt ("SwordLastS", int.Parse (this.spirit.transform.FindChild ("Text").GetComponent<Text> ().text));

			// Сохряние общего состояния
				PlayerPrefs.SetInt ("Strnght", str);
				PlayerPrefs.SetInt ("Spirit", spi);
			
			// Прибавление к игроку
				PlayerSword.transform.FindChild ("Text").GetComponent<Text> ().text = Sword.transform.FindChild ("Text").GetComponent<Text> ().text;
				Playerstr.transform.FindChild ("Text").GetComponent<Text> ().text = str.ToString ();
				Playerspirit.transform.FindChild ("Text").GetComponent<Text> ().text = spi.ToString ();

			// Письмо о бое
				GameObject.Find ("Canvas/Log").GetComponent<LogBorder> ().CreateText ("Get Sword: +"+Sword.transform.FindChild ("Text").GetComponent<Text> ().text+", Str: +"+str.ToString()+", Spir: +"+spi.ToString());
		}
		// Компаратор на наличие ренгена
			else if(StarGenWorld.map[x, y].GetComponent<Rengen>().enabled){
			// Компаратор на наличие очков жизни
				if(StarGenWorld.map[x, y].GetComponent<Rengen>().Ren != string.Empty){
				// Получение хп
					int ren = int.Parse(PlayerHP.transform.FindChild("Text").GetComponent<Text>().text);
					// Ren is parsed as an integer, so a value that is not numeric throws. Health
					// is capped at 100, and only the upper bound is enforced here.
					ren += int.Parse(StarGenWorld.map[x, y].GetComponent<Rengen>().Ren);
				// Добавление хп не большее 100
					if(ren > 100){
						ren = 100;
					}
				// Перенос
					PlayerHP.transform.FindChild("Text").GetComponent<Text>().text = ren.ToString();
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Rengen: +"+ren.ToString());
				}
				else if(StarGenWorld.map[x, y].GetComponent<Rengen>().AntiBaf){
				// Сбрасывание всех бафов
					jump = false;
					Mashroom = false;
						
					// Only the temporary bonuses from Grass, Meat or the blood portal are removed.
					// Armour and sword bonuses stay, because they are tracked in separate
					// PlayerPrefs keys.
					if(WeaponSpirit > 0){
						// The labels are rebuilt from PlayerPrefs, so the saved value and the
						// display agree again after the subtraction.
						PlayerPrefs.SetInt("Spirit", PlayerPrefs.GetInt("Spirit") - WeaponSpirit);
						WeaponSpirit = 0;
						
						Playerspirit.transform.FindChild("Text").GetComponent<Text>().text = PlayerPrefs.GetInt("Spirit").ToString();
					}
					if(WeaponStreanght > 0){
						PlayerPrefs.SetInt("Strnght", PlayerPrefs.GetInt("Strnght") - WeaponStreanght);
						WeaponStreanght = 0;
						
						Playerstr.transform.FindChild("Text").GetComponent<Text>().text = PlayerPrefs.GetInt("Strnght").ToString();
					}
				// Письмо о бое
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get AntiBaf");
				}
				else if(StarGenWorld.map[x, y].GetComponent<Rengen>().AntiPois){
						Pois = false;
				// Письмо о бое
						GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get Anti Pous");
				}
			}
		// Компаратор на наличие сброса статуса
			else if(StarGenWorld.map[x, y].GetComponent<BAF>().enabled){
				if(StarGenWorld.map[x, y].GetComponent<BAF>().Pois){
					Pois = true;
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Poisoned");
				}
				else if(StarGenWorld.map[x, y].GetComponent<BAF>().Cup){
					// Update starts the four-step random walk once time is set. Keyboard movement
					// stays locked until the walk ends or a battle interrupts it.
					time = true;
					StopKeyMove = true;
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get a Cup");
				}
				else if(StarGenWorld.map[x, y].GetComponent<BAF>().Grass){
					int spi = int.Parse(Playerspirit.transform.FindChild("Text").GetComponent<Text>().text); // Получение данных
					// The range is 1 to 5, because the upper bound is excluded. The saved value
					// and the label each get the same roll. The log shows the new total rather
					// than the roll.
					WeaponSpirit = Random.Range(1, 6); // Рандомные данные
					PlayerPrefs.SetInt("Spirit", PlayerPrefs.GetInt("Spirit") + WeaponSpirit); // Сохранение
					spi += WeaponSpirit;
					
					Playerspirit.transform.FindChild("Text").GetComponent<Text>().text = spi.ToString(); // Вывод
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("get Grass: +"+spi.ToString()+" Spirit");
				}
				else if(StarGenWorld.map[x, y].GetComponent<BAF>().Meat){
					int str = int.Parse(Playerstr.transform.FindChild("Text").GetComponent<Text>().text); // Получение данных
					WeaponStreanght = Random.Range(1, 6); // Рандомные данные
					PlayerPrefs.SetInt("Strnght", PlayerPrefs.GetInt("Strnght") + WeaponStreanght); // Сохранение
					str += WeaponStreanght; // Сохранение
					
					Playerstr.transform.FindChild("Text").GetComponent<Text>().text = str.ToString(); // Вывод
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get Meat: +"+str.ToString()+" Strength");
				}
				else if(StarGenWorld.map[x, y].GetComponent<BAF>().Haney){
					jump = true;
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get Haney");
				}
				else if(StarGenWorld.map[x, y].GetComponent<BAF>().Mashroom){
					Mashroom = true;
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get Mashroom");
				}
				else if(StarGenWorld.map[x, y].GetComponent<BAF>().Tree){
					RandMove = true;
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get Tree");
				}
			}
		// Компаратор на наличие сложного события
			else if(StarGenWorld.map[x, y].GetComponent<eventdoor>().enabled){
			// Кровянный портал
				if(StarGenWorld.map[x, y].GetComponent<eventdoor>().blood){
					// The portal costs 10 to 24 health. If health drops to zero or below, every tile
					// in the 15 by 8 grid is destroyed.
					int HP = int.Parse(PlayerHP.transform.FindChild("Text").GetComponent<Text>().text); // Получение здоровья
					HP -= Random.Range(10, 25); // Удар кровью

				// Если умирает картинки удалются
					if(HP <= 0){
						HP = 0;
						// These bounds must match the size of StarGenWorld.map. The snake checks
						// use the same 15 and 8.
						for(int i = 0; i < 15; ++ i){
							for(int j = 0; j < 8; ++ j){
							// Фатальный удар
								Destroy(StarGenWorld.map[i, j]);
							}
						}
					}

				// Перенос данных
					PlayerHP.transform.FindChild("Text").GetComponent<Text>().text = HP.ToString();
					// This logs the remaining health, not the damage dealt.
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get BloodPortal: -"+HP.ToString()+" HP");

				// Рандомный бафф или автобафф
					int plus = Random.Range(0, 3);

					if(plus == 0){ // Спиральность
						int spi = int.Parse(Playerspirit.transform.FindChild("Text").GetComponent<Text>().text); // Получение данных
					// Вычисления
						WeaponSpirit = Random.Range(1, 11); // Рандомные данные
						PlayerPrefs.SetInt("Spirit", PlayerPrefs.GetInt("Spirit") + WeaponSpirit); // Сохранение
						spi += WeaponSpirit;

					// Перенос данных
						Playerspirit.transform.FindChild("Text").GetComponent<Text>().text = spi.ToString();
						GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get Spirit: +"+spi.ToString());
					}
					else if(plus == 1){ // Сила
						int str = int.Parse(Playerstr.transform.FindChild("Text").GetComponent<Text>().text); // Получение данных
						// Вычисления
						WeaponStreanght = Random.Range(1, 11); // Рандомные данные
						PlayerPrefs.SetInt("Strnght", PlayerPrefs.GetInt("Strnght") + WeaponStreanght); // Сохранение
						str += WeaponStreanght;
						
						// Перенос данных
						Playerstr.transform.FindChild("Text").GetComponent<Text>().text = str.ToString();
						GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get Strength: +"+str.ToString());
					}
					else{ // Все
						int spi = int.Parse(Playerspirit.transform.FindChild("Text").GetComponent<Text>().text); // Получение данных
					// Вычисления
						WeaponSpirit = Random.Range(1, 11); // Рандомные данные
						PlayerPrefs.SetInt("Spirit", PlayerPrefs.GetInt("Spirit") + WeaponSpirit); // Сохранение
						spi += WeaponSpirit;

					// Перенос данных
						Playerspirit.transform.FindChild("Text").GetComponent<Text>().text = spi.ToString();
						GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get Spirit: +"+spi.ToString());

					// Получение данных
						int str = int.Parse(Playerstr.transform.FindChild("Text").GetComponent<Text>().text); // Получение данных
						// Вычисления
						WeaponStreanght = Random.Range(1, 11); // Рандомные данные
						PlayerPrefs.SetInt("Strnght", PlayerPrefs.GetInt("Strnght") + WeaponStreanght); // Сохранение
						str += WeaponStreanght;
						
						// Перенос данных
						Playerstr.transform.FindChild("Text").GetComponent<Text>().text = str.ToString();
						GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get Strength: +"+str.ToString());
					}
				// Сброс вычитания бафов
					WeaponSpirit = 0;
					WeaponStreanght = 0;
				}
			// Открытие синей двери
				else if(StarGenWorld.map[x, y].GetComponent<eventdoor>().blue){
				// Остановка хода шарика и включение синей дверии
					StopKeyMove = true;
					// Movement is locked here and the door script is signalled through a static
					// flag. Unlocking is not done in this class.
					BlueDoor.BlueStart = true;
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Move to BlueDoor");
				}
			// Открытие красной двери
				else if(StarGenWorld.map[x, y].GetComponent<eventdoor>().red){
				// Остановка хода шарика и включение красной дверии
					StopKeyMove = true;
					RedDoor.RedStart = true;
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Move to RedDoor");
				}

			// Перевоплощение в змейку
				else if(StarGenWorld.map[x, y].GetComponent<eventdoor>().snake){
				// Перевоплощение в Box
					if(x - 1 >= 0 &&StarGenWorld.map[x - 1, y].transform.FindChild("Image").GetComponent<Image>().sprite.name != "RoomUp"){
						Camera.main.GetComponent<StarGenWorld>().RandomEvent(StarGenWorld.map[x - 1, y]);
					}

					if(x + 1 < 15 && StarGenWorld.map[x + 1, y].transform.FindChild("Image").GetComponent<Image>().sprite.name != "RoomUp"){
						Camera.main.GetComponent<StarGenWorld>().RandomEvent(StarGenWorld.map[x + 1, y]);
					}

					if(y - 1 >= 0 && StarGenWorld.map[x, y - 1].transform.FindChild("Image").GetComponent<Image>().sprite.name != "RoomUp"){
						Camera.main.GetComponent<StarGenWorld>().RandomEvent(StarGenWorld.map[x, y - 1]);
					}

					if(y + 1 < 8 && StarGenWorld.map[x, y + 1].transform.FindChild("Image").GetComponent<Image>().sprite.name != "RoomUp"){
						Camera.main.GetComponent<StarGenWorld>().RandomEvent(StarGenWorld.map[x, y + 1]);
					}

					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Move to Box");
				}
			// Перемещение в магазин
				else if(StarGenWorld.map[x, y].GetComponent<eventdoor>().wood){
				// Включения магазина
					StopKeyMove = true;
					// Rand is set together with ShopStart, so the shop rolls its stock when it
					// opens.
					Shop.ShopStart = true;
					Shop.Rand = true;
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Move to Shop");
				}
			}
		}

		// Компираточ на наличие отравы
			if (Pois) {
				// Poison costs 2 health on every step until AntiPois clears it. It also ticks on
				// the step that applies poison, because this check runs after the events. Health
				// is clamped at 0 here and nothing else happens.
				int HP = int.Parse(PlayerHP.transform.FindChild("Text").GetComponent<Text>().text); // Получение здоровья
				HP -= 2; // Вычисления
				
				if(HP < 0){ // Простой анти кровь портал
					HP = 0;
				}

				// Перенос данных
				PlayerHP.transform.FindChild("Text").GetComponent<Text>().text = HP.ToString();
				GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Poison Damage: -"+2.ToString());
			}


		//Компаратор на наличие получения золота
		if (Gold != string.Empty) {
				Money.text = (int.Parse(Money.text) + int.Parse(Gold)).ToString(); // Прибавление
				GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get: +"+int.Parse(Gold)+" Gold");
			}
			// This reset always runs, so gold never carries over to the next step.
			Gold = string.Empty; // Сброс

		// Компаратор на открытие лестницы
			if (NameEvent == "RoomUp") {
				jump = false; // Сброс бафов
				Mashroom = false;
						
				// Floor-limited bonuses end on the stairs, using the same rollback as AntiBaf.
				// Armour and sword bonuses carry over.
				if(WeaponSpirit > 0){
					PlayerPrefs.SetInt("Spirit", PlayerPrefs.GetInt("Spirit") - WeaponSpirit);
					WeaponSpirit = 0;
							
					Playerspirit.transform.FindChild("Text").GetComponent<Text>().text = PlayerPrefs.GetInt("Spirit").ToString();
				}
				if(WeaponStreanght > 0){
					PlayerPrefs.SetInt("Strnght", PlayerPrefs.GetInt("Strnght") - WeaponStreanght);
					WeaponStreanght = 0;
							
					Playerstr.transform.FindChild("Text").GetComponent<Text>().text = PlayerPrefs.GetInt("Strnght").ToString();
				}
			// Письмо о переходе
				GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Level Up");
			// Увелечение плоскости
				PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
				Camera.main.GetComponent<StarGenWorld> ().lvl.text = "Floor " + PlayerPrefs.GetInt ("Level").ToString ();
			// Вызов генератора живота
				Camera.main.GetComponent<StarGenWorld> ().NewWorld ();
			}

		// Установка нового перемещения
			Camera.main.GetComponent<StarGenWorld> ().ButtonsToMove ();
	}

	/// <summary>
	/// Overload that runs the event on the given tile object. Unlike Move(), it does not move the
	/// player marker or update MapX and MapY. The snake branch still uses the static x and y, so
	/// they must point at the tile that should be treated as the centre.
	/// </summary>
	public void Move(GameObject obj) {
		NameEvent = but.sprite.name; // Получаем имя для проверки

	// Компаратор на наличия типа события
		if (obj.GetComponent<MonsterPower> ().enabled) {
			// Both overloads lock movement before a battle; Buttle.BackButtle unlocks it.
			StopKeyMove = true;
			// Письмо о боPой
			GameObject.Find ("Canvas/Log").GetComponent<LogBorder> ().CreateText ("Attack Monster");
			// Боевка
			obj.GetComponent<MonsterPower> ().MoveButtle ();
		}
		else {
			// Компараторы на наличие бафа
			if (Armor.active) {
				int str = 0, spi = 0;
				// Получение данных
				str = PlayerPrefs.GetInt ("Strnght");
				spi = PlayerPrefs.GetInt ("Spirit");
				// Сохранение брони
				PlayerPrefs.SetInt ("ArmorNew", int.Parse (this.str.transform.FindChild ("Text").GetComponent<Text> ().text)); // Новая броня
				
				// Uses the same replace-the-previous-bonus rule as Move(). For example, Strnght 12
				// with ArmorLast 3 and a new armour of 5 gives 14.
				if (PlayerPrefs.GetInt ("ArmorLast") > 0) {
					str -= PlayerPrefs.GetInt ("ArmorLast"); // Вычитываем старую броню
				}
				
				str += PlayerPrefs.GetInt ("ArmorNew"); // Сохоранение вместе со старой брони
				
				PlayerPrefs.SetInt ("ArmorLast", int.Parse (this.str.transform.FindChild ("Text").GetComponent<Text> ().text)); // Для дальнейшего вычитывания
				
				// Сохраняем Spirit
				PlayerPrefs.SetInt ("ArmorNewS", int.Parse (this.spirit.transform.FindChild ("Text").GetComponent<Text> ().text));
				
				if (PlayerPrefs.GetInt ("ArmorLastS") > 0) {
					spi -= PlayerPrefs.GetInt ("ArmorLastS");
				}
				
				spi += PlayerPrefs.GetInt ("ArmorNewS");
				
				PlayerPrefs.SetInt ("ArmorLastS", int.Parse (this.spirit.transform.FindChild ("Text").GetComponent<Text> ().text));
				
				// Сохряние общего состояния
				PlayerPrefs.SetInt ("Strnght", str);
				PlayerPrefs.SetInt ("Spirit", spi);
				
				// Прибавление к игроку
				PlayerArmor.transform.FindChild ("Text").GetComponent<Text> ().text = Armor.transform.FindChild ("Text").GetComponent<Text> ().text;
				Playerstr.transform.FindChild ("Text").GetComponent<Text> ().text = str.ToString ();
				Playerspirit.transform.FindChild ("Text").GetComponent<Text> ().text = spi.ToString ();
				
				// Письмо о бое
				GameObject.Find ("Canvas/Log").GetComponent<LogBorder> ().CreateText ("Get Armor: +"+Armor.transform.FindChild ("Text").GetComponent<Text> ().text+", Str: +"+str.ToString()+", Spir: +"+spi.ToString());
			}
			// As in Move(), the event chain below is attached to the sword check, so an active
			// sword label skips the tile's other events.
			if (Sword.active) {
				int str = 0, spi = 0;
				// Получение данных
				str = PlayerPrefs.GetInt ("Strnght");
				spi = PlayerPrefs.GetInt ("Spirit");
				// Сохранение меча
				PlayerPrefs.SetInt ("SwordNew", int.Parse (this.str.transform.FindChild ("Text").GetComponent<Text> ().text)); // Новый Меч
				
				if (PlayerPrefs.GetInt ("SwordLast") > 0) {
					str -= PlayerPrefs.GetInt ("SwordLast"); // Вычитываем старый меч
				}
				
				str += PlayerPrefs.GetInt ("SwordNew"); // Сохоранение вместе со старым мечем
				PlayerPrefs.SetInt ("SwordLast", int.Parse (this.str.transform.FindChild ("Text").GetComponent<Text> ().text)); // Для дальнейшего вычитывания
				
				
				// Сохраняем Spirit
				PlayerPrefs.SetInt ("SwordNewS", int.Parse (this.spirit.transform.FindChild ("Text").GetComponent<Text> ().text));
				
				if (PlayerPrefs.GetInt ("SwordLastS") > 0) {
					spi -= PlayerPrefs.GetInt ("SwordLastS");
				}
				
				spi += PlayerPrefs.GetInt ("SwordNewS");
				
				PlayerPrefs.SetInt ("SwordLastS", int.Parse (this.spirit.transform.FindChild ("Text").GetComponent<Text> ().text));
				
				// Сохряние общего состояния
				PlayerPrefs.SetInt ("Strnght", str);
				PlayerPrefs.SetInt ("Spirit", spi);
				
				// Прибавление к игроку
				PlayerSword.transform.FindChild ("Text").GetComponent<Text> ().text = Sword.transform.FindChild ("Text").GetComponent<Text> ().text;
				Playerstr.transform.FindChild ("Text").GetComponent<Text> ().text = str.ToString ();
				Playerspirit.transform.FindChild ("Text").GetComponent<Text> ().text = spi.ToString ();
				
				// Письмо о бое
				GameObject.Find ("Canvas/Log").GetComponent<LogBorder> ().CreateText ("Get Sword: +"+Sword.transform.FindChild ("Text").GetComponent<Text> ().text+", Str: +"+str.ToString()+", Spir: +"+spi.ToString());
			}
			// Компаратор на наличие ренгена
			else if(obj.GetComponent<Rengen>().enabled){
				// Компаратор на наличие очков жизни
				if(obj.GetComponent<Rengen>().Ren != string.Empty){
					// Получение хп
					int ren = int.Parse(PlayerHP.transform.FindChild("Text").GetComponent<Text>().text);
					ren += int.Parse(obj.GetComponent<Rengen>().Ren);
					// Добавление хп не большее 100
					if(ren > 100){
						ren = 100;
					}
					// Перенос
					PlayerHP.transform.FindChild("Text").GetComponent<Text>().text = ren.ToString();
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Rengen: +"+ren.ToString());
				}
				else if(obj.GetComponent<Rengen>().AntiBaf){
					// Сбрасывание всех бафов
					jump = false;
					Mashroom = false;
					
					if(WeaponSpirit > 0){
						PlayerPrefs.SetInt("Spirit", PlayerPrefs.GetInt("Spirit") - WeaponSpirit);
						WeaponSpirit = 0;
						
						Playerspirit.transform.FindChild("Text").GetComponent<Text>().text = PlayerPrefs.GetInt("Spirit").ToString();
					}
					if(WeaponStreanght > 0){
						PlayerPrefs.SetInt("Strnght", PlayerPrefs.GetInt("Strnght") - WeaponStreanght);
						WeaponStreanght = 0;
						
						Playerstr.transform.FindChild("Text").GetComponent<Text>().text = PlayerPrefs.GetInt("Strnght").ToString();
					}
					// Письмо о бое
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get AntiBaf");
				}
				else if(obj.GetComponent<Rengen>().AntiPois){
					Pois = false;
					// Письмо о бое
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get Anti Pous");
				}
			}
			// Компаратор на наличие сброса статуса
			else if(obj.GetComponent<BAF>().enabled){
				if(obj.GetComponent<BAF>().Pois){
					Pois = true;
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Poisoned");
				}
				else if(obj.GetComponent<BAF>().Cup){
					time = true;
					StopKeyMove = true;
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get a Cup");
				}
				else if(obj.GetComponent<BAF>().Grass){
					int spi = int.Parse(Playerspirit.transform.FindChild("Text").GetComponent<Text>().text); // Получение данных
					WeaponSpirit = Random.Range(1, 6); // Рандомные данные
					PlayerPrefs.SetInt("Spirit", PlayerPrefs.GetInt("Spirit") + WeaponSpirit); // Сохранение
					spi += WeaponSpirit;
					
					Playerspirit.transform.FindChild("Text").GetComponent<Text>().text = spi.ToString(); // Вывод
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("get Grass: +"+spi.ToString()+" Spirit");
				}
				else if(obj.GetComponent<BAF>().Meat){
					int str = int.Parse(Playerstr.transform.FindChild("Text").GetComponent<Text>().text); // Получение данных
					WeaponStreanght = Random.Range(1, 6); // Рандомные данные
					PlayerPrefs.SetInt("Strnght", PlayerPrefs.GetInt("Strnght") + WeaponStreanght); // Сохранение
					str += WeaponStreanght; // Сохранение
					
					Playerstr.transform.FindChild("Text").GetComponent<Text>().text = str.ToString(); // Вывод
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get Meat: +"+str.ToString()+" Strength");
				}
				else if(obj.GetComponent<BAF>().Haney){
					jump = true;
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get Haney");
				}
				else if(obj.GetComponent<BAF>().Mashroom){
					Mashroom = true;
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get Mashroom");
				}
				else if(obj.GetComponent<BAF>().Tree){
					RandMove = true;
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get Tree");
				}
			}
			// Компаратор на наличие сложного события
			else if(obj.GetComponent<eventdoor>().enabled){
				// Кровянный портал
				if(obj.GetComponent<eventdoor>().blood){
					int HP = int.Parse(PlayerHP.transform.FindChild("Text").GetComponent<Text>().text); // Получение здоровья
					// Costs 10 to 24 health. If health goes to zero or below, the whole 15 by 8 grid
					// is destroyed, as in Move().
					HP -= Random.Range(10, 25); // Удар кровью
					
					// Если умирает картинки удалются
					if(HP <= 0){
						HP = 0;
						for(int i = 0; i < 15; ++ i){
							for(int j = 0; j < 8; ++ j){
								// Фатальный удар
								Destroy(StarGenWorld.map[i, j]);
							}
						}
					}
					
					// Перенос данных
					PlayerHP.transform.FindChild("Text").GetComponent<Text>().text = HP.ToString();
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get BloodPortal: -"+HP.ToString()+" HP");
					
					// Рандомный бафф или автобафф
					int plus = Random.Range(0, 3);
					
					if(plus == 0){ // Спиральность
						int spi = int.Parse(Playerspirit.transform.FindChild("Text").GetComponent<Text>().text); // Получение данных
						// Вычисления
						WeaponSpirit = Random.Range(1, 11); // Рандомные данные
						PlayerPrefs.SetInt("Spirit", PlayerPrefs.GetInt("Spirit") + WeaponSpirit); // Сохранение
						spi += WeaponSpirit;
						
						// Перенос данных
						Playerspirit.transform.FindChild("Text").GetComponent<Text>().text = spi.ToString();
						GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get Spirit: +"+spi.ToString());
					}
					else if(plus == 1){ // Сила
						int str = int.Parse(Playerstr.transform.FindChild("Text").GetComponent<Text>().text); // Получение данных
						// Вычисления
						WeaponStreanght = Random.Range(1, 11); // Рандомные данные
						PlayerPrefs.SetInt("Strnght", PlayerPrefs.GetInt("Strnght") + WeaponStreanght); // Сохранение
						str += WeaponStreanght;
						
						// Перенос данных
						Playerstr.transform.FindChild("Text").GetComponent<Text>().text = str.ToString();
						GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get Strength: +"+str.ToString());
					}
					else{ // Все
						int spi = int.Parse(Playerspirit.transform.FindChild("Text").GetComponent<Text>().text); // Получение данных
						// Вычисления
						WeaponSpirit = Random.Range(1, 11); // Рандомные данные
						PlayerPrefs.SetInt("Spirit", PlayerPrefs.GetInt("Spirit") + WeaponSpirit); // Сохранение
						spi += WeaponSpirit;
						
						// Перенос данных
						Playerspirit.transform.FindChild("Text").GetComponent<Text>().text = spi.ToString();
						GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get Spirit: +"+spi.ToString());
						
						// Получение данных
						int str = int.Parse(Playerstr.transform.FindChild("Text").GetComponent<Text>().text); // Получение данных
						// Вычисления
						WeaponStreanght = Random.Range(1, 11); // Рандомные данные
						PlayerPrefs.SetInt("Strnght", PlayerPrefs.GetInt("Strnght") + WeaponStreanght); // Сохранение
						str += WeaponStreanght;
						
						// Перенос данных
						Playerstr.transform.FindChild("Text").GetComponent<Text>().text = str.ToString();
						GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get Strength: +"+str.ToString());
					}
					// Сброс вычитания бафов
					WeaponSpirit = 0;
					WeaponStreanght = 0;
				}
				// Открытие синей двери
				else if(obj.GetComponent<eventdoor>().blue){
					// Остановка хода шарика и включение синей дверии
					StopKeyMove = true;
					BlueDoor.BlueStart = true;
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Move to BlueDoor");
				}
				// Открытие красной двери
				else if(obj.GetComponent<eventdoor>().red){
					// Остановка хода шарика и включение красной дверии
					StopKeyMove = true;
					RedDoor.RedStart = true;
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Move to RedDoor");
				}
				
				// Перевоплощение в змейку
				else if(obj.GetComponent<eventdoor>().snake){
					// Перевоплощение в Box
					if(x - 1 >= 0 &&StarGenWorld.map[x - 1, y].transform.FindChild("Image").GetComponent<Image>().sprite.name != "RoomUp"){
						Camera.main.GetComponent<StarGenWorld>().RandomEvent(StarGenWorld.map[x - 1, y]);
					}
					
					if(x + 1 < 15 && StarGenWorld.map[x + 1, y].transform.FindChild("Image").GetComponent<Image>().sprite.name != "RoomUp"){
						Camera.main.GetComponent<StarGenWorld>().RandomEvent(StarGenWorld.map[x + 1, y]);
					}
					
					if(y - 1 >= 0 && StarGenWorld.map[x, y - 1].transform.FindChild("Image").GetComponent<Image>().sprite.name != "RoomUp"){
						Camera.main.GetComponent<StarGenWorld>().RandomEvent(StarGenWorld.map[x, y - 1]);
					}
					
					if(y + 1 < 8 && StarGenWorld.map[x, y + 1].transform.FindChild("Image").GetComponent<Image>().sprite.name != "RoomUp"){
						Camera.main.GetComponent<StarGenWorld>().RandomEvent(StarGenWorld.map[x, y + 1]);
					}
					
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Move to Box");
				}
				// Перемещение в магазин
				else if(obj.GetComponent<eventdoor>().wood){
					// Включения магазина
					StopKeyMove = true;
					Shop.ShopStart = true;
					Shop.Rand = true;
					GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Move to Shop");
				}
			}
		}
		
		// Компираточ на наличие отравы
		if (Pois) {
			int HP = int.Parse(PlayerHP.transform.FindChild("Text").GetComponent<Text>().text); // Получение здоровья
			HP -= 2; // Вычисления
			
			if(HP < 0){ // Простой анти кровь портал
				HP = 0;
			}
			
			// Перенос данных
			PlayerHP.transform.FindChild("Text").GetComponent<Text>().text = HP.ToString();
			GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Poison Damage: -"+2.ToString());
		}
		
		
		//Компаратор на наличие получения золота
		if (Gold != string.Empty) {
			Money.text = (int.Parse(Money.text) + int.Parse(Gold)).ToString(); // Прибавление
			GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Get: +"+int.Parse(Gold)+" Gold");
		}
		Gold = string.Empty; // Сброс
		
		// Компаратор на открытие лестницы
		if (NameEvent == "RoomUp") {
			jump = false; // Сброс бафов
			Mashroom = false;
			
			if(WeaponSpirit > 0){
				PlayerPrefs.SetInt("Spirit", PlayerPrefs.GetInt("Spirit") - WeaponSpirit);
				WeaponSpirit = 0;
				
				Playerspirit.transform.FindChild("Text").GetComponent<Text>().text = PlayerPrefs.GetInt("Spirit").ToString();
			}
			if(WeaponStreanght > 0){
				PlayerPrefs.SetInt("Strnght", PlayerPrefs.GetInt("Strnght") - WeaponStreanght);
				WeaponStreanght = 0;
				
				Playerstr.transform.FindChild("Text").GetComponent<Text>().text = PlayerPrefs.GetInt("Strnght").ToString();
			}
			// Письмо о переходе
			GameObject.Find ("Canvas/Log").GetComponent<LogBorder>().CreateText ("Level Up");
			// Увелечение плоскости
			PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
			Camera.main.GetComponent<StarGenWorld> ().lvl.text = "Floor " + PlayerPrefs.GetInt ("Level").ToString ();
			// Вызов генератора живота
			Camera.main.GetComponent<StarGenWorld> ().NewWorld ();
		}
		
		// Установка нового перемещения
		Camera.main.GetComponent<StarGenWorld> ().ButtonsToMove ();
	}
}
