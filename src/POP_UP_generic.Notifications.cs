/*
 * Builds notification, tutorial and skip-level popups from prefabs at runtime, choosing extra
 * widgets, layout, colours and click behaviour from integer type codes. Each popup is a backdrop
 * parented to a canvas with a background under it whose Scroll_pop_ups component runs the open and
 * close transitions, and text and buttons are parented to that background. Shared fields such as
 * new_back_fade, title_notification and button_skip_right are overwritten by each new popup, so
 * they refer to the most recent one. Purchase checks and the store shortcut both end in
 * confirm_purchase, using type 6 when the player cannot buy or wants the store.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro; 

public partial class POP_UP_generic : SceneSingleton<POP_UP_generic>
{

	/// <summary>
	/// this_type picks the variant: 1 and 2 add to the explore and create press counters on close,
	/// 3 shows a coin reward, 4 a world-complete reward with a second button and a sound, 6 a
	/// likes-to-coins conversion, 7 play-mode text, 8 centred details, 9 a likes explanation and 10
	/// a tick. integer is the shown likes count for type 6 and an index into the play-mode arrays
	/// for type 7.
	/// </summary>
	public void notifications (string the_title,string details,int this_type, int close_type,int integer){
	

		
		open_pop_up();

		// Passing false to SetParent keeps the instantiate position as a local position relative
		// to the canvas rather than a world position.
		new_back_fade = Instantiate(pop_up_back_fade,new Vector3(0,0,0), Quaternion.Euler(0, 0,0)) as GameObject;
		new_back_fade.transform.SetParent(parentCanvas.transform, false);	
	
		// The background is a child of the backdrop, so it renders above it and moves with it in
		// the hierarchy.
		new_background_notifications = Instantiate(popup_background_notifications,new Vector3(0,pop_up_start_y,0), Quaternion.Euler(0, 0,0)) as GameObject;
		new_background_notifications.transform.SetParent(new_back_fade.transform,false);
		Scroll_pop_ups thisBackground = new_background_notifications.GetComponent<Scroll_pop_ups>();

		thisBackground.set_up_OPEN(first_pop_up_onscreen,false);

		// The Button is added at runtime so the whole backdrop becomes the dismiss target.
		// GetComponentInChildren also checks the object itself, so it returns this new Button.
		new_back_fade.AddComponent<Button>();
		new_back_fade.GetComponentInChildren<Button>().onClick.AddListener(delegate 
		                                                                   {
			// Clicks are ignored until the background's CanvasGroup is fully opaque. This stops a
			// tap during the opening transition from closing the popup or running the per-type
			// effects below early.
			if (new_background_notifications.GetComponent<CanvasGroup>().alpha>=1) {

				//closes
				thisBackground.start_close_transition(0);

				//for questions to show
				if (this_type==2){
					
					// Type 2 closes this popup and chains a question popup. The separate type 2
					// check below also adds to the create counter on the same click.
					SceneSingleton<POP_UP_generic>.Instance.questions(string.Empty,Text_Data.QUESTION_create_tutorial,7, 1);
				}
				if (this_type==1){
					
					ResourcesSingleton<SaveDataManager>.Instance.num_explore_button_pressed_add_one();

				}
				if (this_type==2){
					ResourcesSingleton<SaveDataManager>.Instance.num_create_button_pressed_add_one();

				}

				if (this_type==4){
					
					// In game_state 2 a second close transition with argument 10 starts after the
					// one with 0 above. The same pair appears in the type 4 button handler.
					if (Create_Main_Menu.game_state == 2){
						
						thisBackground.start_close_transition(10);
					}
					
					// The world-complete reward is granted when the popup is dismissed, not when
					// it is shown. The coin display is refreshed afterwards so it matches the new
					// balance.
					ResourcesSingleton<SaveDataManager>.Instance.AddCoins ( RemoteVariables.WORLD_COMPLETE_REWARD );
					
					SceneSingleton<CoinCollectedUI>.Instance.refresh_coins();
					
					// The ad timer restarts at half the normal gap. For example, a
					// SECS_BETWEEN_ADS of 120 passes 60.
					SceneSingleton<adverts>.Instance.reset_ad_timer (RemoteVariables.SECS_BETWEEN_ADS /2);
				}


				if (this_type==9){

					// Clearing the flag lets explain_likes open the type 9 popup again once this
					// one is dismissed.
					likes_info_active=false; 
				}
			}

		});



		if (this_type==4){

			// The button is kept in the shared button_skip_right field, which skip_level_popup
			// also assigns. Its handler asks adverts for a reward ad and, in game_state 2, starts
			// the same extra close transition as the backdrop.
			button_skip_right = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(3,12,5,3,1,false,new_background_notifications);
			button_skip_right.GetComponentInChildren<Button>().onClick.AddListener(delegate {
				
				SceneSingleton<adverts>.Instance.show_reward_ad (5);

				if (Create_Main_Menu.game_state == 2){
				
					thisBackground.start_close_transition(10);
				}


			});

		}

		if (this_type==6){

			new_background_notifications.GetComponent<RectTransform>().sizeDelta = new Vector2(500,580);

		    // The likes count is read once here. The convert handler compares this snapshot, not
		    // the live value, so the count at build time decides whether conversion runs.
		    int num_likes=SaveDataManager.STATS_new_likes;

			GameObject new_likes = Instantiate(LIKES,new Vector3(-120,-110,0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
			new_likes.transform.SetParent(new_background_notifications.transform,false);
			new_likes.GetComponentInChildren<TextMeshProUGUI>().text=num_likes.ToString();
			
			new_likes.GetComponentInChildren<LIKES_generic_setup>().set_up(1);

			new_likes.transform.localScale = new Vector3(1.5f,1.5f,1);

			Image new_arrow=  Instantiate(image_trans,new Vector3(0,-110,0), Quaternion.Euler(new Vector3(0, 0, 0))) as Image;
			new_arrow.transform.SetParent(new_background_notifications.transform,false);
			new_arrow.GetComponent<Image>().color= Colours.white;
			new_arrow.sprite=convert_arrow_image;
			new_arrow.transform.localScale = new Vector3(0.2f,0.2f,1);


			coins_from_likes = Instantiate(COINS,new Vector3(150,-110,0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
			coins_from_likes.transform.SetParent(new_background_notifications.transform,false);
			// Previews the coins the conversion would give: likes times CONVERT_MULTIPLIER. For
			// example, 7 likes with a multiplier of 10 shows "70". Adding to string.Empty turns
			// the product into text.
			coins_from_likes.GetComponentInChildren<TextMeshProUGUI>().text=string.Empty+num_likes * RemoteVariables.CONVERT_MULTIPLIER;

			coins_from_likes.transform.localScale = new Vector3(1.5f,1.5f,1);
				

			GameObject convert = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(8,19,8,3,12,false,new_background_notifications);
			convert.transform.localScale = new Vector3(1,1,1);

			// The handler reads likes_image when clicked, not when registered. That field is
			// assigned further down in this same call, so it is set before the player can press
			// the button.
			convert.GetComponentInChildren<Button>().onClick.AddListener(delegate {

				// With a positive snapshot it converts through SaveDataManager, zeroes the three
				// on-screen counts and logs how many likes were converted. With zero likes it
				// skips straight to closing.
				if (num_likes>0){

					coins_from_likes.GetComponentInChildren<TextMeshProUGUI>().text="0";
					ResourcesSingleton<SaveDataManager>.Instance.convert_likes_to_coins ();
					new_likes.GetComponentInChildren<TextMeshProUGUI>().text="0";
					likes_image.GetComponentInChildren<TextMeshProUGUI>().text="+"+0;

					Dictionary<string, string> eventData = new Dictionary<string, string>
					{

						{ "number_likes_converted", string.Empty+num_likes }

					};

					Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.SHOP_convert_coins, eventData);
				}
				// The popup closes whether or not anything was converted.
				thisBackground.start_close_transition (0);
				
				
				
			});     

		}

		if (this_type==3){

			// coin_reward stays 0 if GAME_MODE is neither OFFLINE nor ONLINE, and the popup then
			// shows "+0".
			int coin_reward=0;

			if (GameManager.GAME_MODE ==GameManager.GAMEMODE.OFFLINE) {

				coin_reward = RemoteVariables.TAPS_WIN_COIN_REWARD;

			}

			if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE) {

				coin_reward = RemoteVariables.TAPS_WIN_COIN_REWARD_ONLINE;
			}



			GameObject coins = Instantiate(COINS,new Vector3(20,120,0), Quaternion.Euler(0, 0,0)) as GameObject;
			coins.transform.SetParent(new_background_notifications.transform,false);
			coins.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
			coins.GetComponentInChildren<TextMeshProUGUI>().text="+"+coin_reward;
			coins.GetComponentInChildren<TextMeshProUGUI>().fontSize = UI_layout.coins_canvas_font_size;

		}

		if (this_type==4){

			// Shows the same WORLD_COMPLETE_REWARD amount that the backdrop click adds to the
			// balance, so the display and the grant stay in step.
			coins_world_complete = Instantiate(COINS,new Vector3(20,30,0), Quaternion.Euler(0, 0,0)) as GameObject;
			coins_world_complete.transform.SetParent(new_background_notifications.transform,false);
			coins_world_complete.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
			coins_world_complete.GetComponentInChildren<TextMeshProUGUI>().text="+"+RemoteVariables.WORLD_COMPLETE_REWARD;
			coins_world_complete.GetComponentInChildren<TextMeshProUGUI>().fontSize = UI_layout.coins_canvas_font_size;
		}

		if (this_type==6){

			
			likes_image = Instantiate(LIKES,new Vector3(0,100,0), Quaternion.Euler(0, 0,0)) as GameObject;
			likes_image.transform.SetParent(new_background_notifications.transform,false);
          
			likes_image.transform.localScale = new Vector3(2,2,2);
            
			// For type 6 the caller's integer is shown as the number of new likes.
			likes_image.GetComponentInChildren<TextMeshProUGUI>().text="+"+integer;
			likes_image.GetComponentInChildren<TextMeshProUGUI>().fontSize = UI_layout.coins_canvas_font_size;

		}

		if (this_type==9){

		
			// Type 9 places three identical likes icons at x = -80, 0 and 80, all at y = 100.
			Image the_notification=  Instantiate(image_trans,new Vector3(0,100,0), Quaternion.Euler(0, 0,0)) as Image;
			the_notification.transform.SetParent(new_background_notifications.transform,false);
			the_notification.transform.localScale = new Vector3(0.2f,0.2f,1);
			the_notification.sprite=image_likes;
			the_notification.GetComponent<Image>().color=Colours.UI_explore;

			Image the_notification2=  Instantiate(image_trans,new Vector3(-80,100,0), Quaternion.Euler(0, 0,0)) as Image;
			the_notification2.transform.SetParent(new_background_notifications.transform,false);
			the_notification2.transform.localScale = new Vector3(0.2f,0.2f,1);
			the_notification2.sprite=image_likes;
			the_notification2.GetComponent<Image>().color=Colours.UI_explore;


			Image the_notification3=  Instantiate(image_trans,new Vector3(80,100,0), Quaternion.Euler(0, 0,0)) as Image;
			the_notification3.transform.SetParent(new_background_notifications.transform,false);
			the_notification3.transform.localScale = new Vector3(0.2f,0.2f,1);
			the_notification3.sprite=image_likes;
			the_notification3.GetComponent<Image>().color=Colours.UI_explore;

		}

		if (this_type==10){


			Image the_notification=  Instantiate(image_trans,new Vector3(0,0,0), Quaternion.Euler(0, 0,0)) as Image;
			the_notification.transform.SetParent(new_background_notifications.transform,false);
			the_notification.transform.localScale = new Vector3(0.6f,0.6f,1);
			the_notification.sprite=sprite_tick;
			the_notification.GetComponent<Image>().color=Colours.UI_settings;

		}



		// Title and details are created after the per-type widgets for every type, so as later
		// siblings they draw over those widgets. The blocks below then adjust their colour,
		// position and size per type.
		title_notification = Instantiate(GenericText, new Vector3(0,UI_layout.title_smallback_y,0), Quaternion.Euler(0, 0,0)) as TextMeshProUGUI;
		title_notification.transform.SetParent(new_background_notifications.transform,false);
		title_notification.fontSize = UI_layout.fontsize_large_canvas;
		title_notification.characterSpacing = UI_layout.main_font_kerning;
		title_notification.alignment=TextAlignmentOptions.Top;
		title_notification.text=the_title;



		details_notification = Instantiate(GenericText, new Vector3(0,-15,0), Quaternion.Euler(0, 0,0)) as TextMeshProUGUI;
		details_notification.transform.SetParent(new_background_notifications.transform,false);
		details_notification.fontSize = UI_layout.fontsize_medium_large_canvas;
		details_notification.characterSpacing = UI_layout.main_font_kerning;
		details_notification.text=details;



		if (this_type==1){

			title_notification.color=Colours.UI_explore;
			details_notification.color=Colours.white;
		}

		if (this_type==2){

			title_notification.color=Colours.UI_create;
			details_notification.color=Colours.white;
		}

		if (this_type==3){
			title_notification.color=Colours.white;
		    details_notification.color=Colours.white;
			// Moves the details to the background's centre, replacing the y of -15 set at
			// creation.
			details_notification.transform.localPosition = new Vector3(0,0,0);

		}
		
		if (this_type==4){

			title_notification.color=Colours.white;
		         details_notification.color=Colours.white;

			// Type 4 pushes the title up to y = 120 and the details down to y = -40, leaving room
			// for the reward coins at y = 30.
			title_notification.transform.localPosition = new Vector3(0,120,0);
			details_notification.transform.localPosition = new Vector3(0,-40,0);

			details_notification.fontSize = UI_layout.fontsize_medium_canvas;

		}

		if (this_type==6){
			title_notification.color=Colours.white;
			title_notification.transform.localPosition = new Vector3(0,200,0);

			details_notification.color=Colours.white;
			details_notification.transform.localPosition = new Vector3(0,0,0);
			details_notification.fontSize = UI_layout.fontsize_medium_canvas;
		}

		if (this_type==7){
			title_notification.color=Colours.white;
			title_notification.transform.localPosition = new Vector3(0,120 ,0);
			title_notification.fontSize = UI_layout.fontsize_medium_canvas;

			details_notification.color=Colours.white;
			details_notification.transform.localPosition = new Vector3(0,-110,0);
			details_notification.fontSize = UI_layout.fontsize_medium_canvas;


			TextMeshProUGUI play_mode = Instantiate(GenericText, new Vector3(0,40,0), Quaternion.Euler(0, 0,0)) as TextMeshProUGUI;
			play_mode.transform.SetParent(new_background_notifications.transform,false);
			// integer must be a valid index into MENU_play_title_, MENU_play_subtitle_ and
			// PLAY_menu_colour_, which are read in parallel. Otherwise the array access throws
			// before the popup is complete.
			play_mode.text=Text_Data.MENU_play_title_[integer];
			play_mode.fontSize = UI_layout.fontsize_very_large_canvas;
			play_mode.characterSpacing = UI_layout.main_font_kerning;


			TextMeshProUGUI play_mode_sub = Instantiate(GenericText, new Vector3(0,-30,0), Quaternion.Euler(0, 0,0)) as TextMeshProUGUI;
			play_mode_sub.transform.SetParent(new_background_notifications.transform,false);
			play_mode_sub.characterSpacing = UI_layout.main_font_kerning;
			play_mode_sub.text=Text_Data.MENU_play_subtitle_[integer];
			play_mode_sub.color=Colours.PLAY_menu_colour_[integer];
			play_mode_sub.fontSize = UI_layout.fontsize_medium_large_canvas;


		}

		if (this_type==8){
		
			// Type 8 sets only the details, so the title keeps the prefab's colour and position.
			details_notification.color=Colours.white;
			details_notification.transform.localPosition = new Vector3(0,0,0);
			details_notification.fontSize = UI_layout.fontsize_medium_large_canvas;
			
		}

		if (this_type==4){

			// The completion sound plays last, once the popup is fully built.
			SceneSingleton<AUDIO_UI_play_controller>.Instance.play_complete_world_sound();
		}

	}

	
	public void explain_likes(){

		// The flag prevents stacking several explanation popups. It is cleared only by a type 9
		// backdrop click in notifications.
		if (likes_info_active==false){

			SceneSingleton<POP_UP_generic>.Instance.notifications("",Text_Data.SHOP_convert_likes_to_coins_2,9,1,0);
			likes_info_active=true;
		}
	}

	

	public void tutorial_pop_up(string the_title,string details,int this_type){

		Debug.Log("make tutorial pop up "); 

		tutorial_type=this_type; 


		// Before a new tutorial of type above 0, the previous tutorial's backdrop is destroyed,
		// taking its background child with it. Type 0 leaves any existing tutorial in place.
		if (this_type>0) {

			if (new_background_tutorial!=null){
				
				Destroy(new_back_fade_tutorials);
				
			}
		}


		open_pop_up();

		// Offsets default to zero, so types without a branch below (for example 16 to 19, or above
		// 23) appear at the origin with no arrow.
		int x_shift=0; 
		int y_shift=0;
		float circle_x_shift=0; 
		float circle_y_shift=0;
		int circle_rotation=0;

		if (this_type==0){
			
			y_shift=430;
		}

		if (this_type==1){
			
			y_shift=430;
		}

		if (this_type==2){
			
			y_shift=300;
		}

		if (this_type==3){

			y_shift=400;
		}

		if (this_type==4){

			y_shift=400;
		}

		if (this_type==5){
			
			y_shift=0;
		}

		if (this_type==6){
			
			y_shift=430;
		}

		if (this_type==7){
			
			y_shift=430;
		}
		
		if (this_type==8){
			
			y_shift=300;
		}

		if (this_type==9){
			
			y_shift=400;
		}

		if (this_type==10){
			
			y_shift=0;
		}

		if (this_type==11){
			
			y_shift=430;
		}

		if (this_type==12){
			
			y_shift=430;
		}

		if (this_type==13){
			
			y_shift=430;
		}

		if (this_type==14){
			
			y_shift=0;
		}

		if (this_type==15){
			
			y_shift=0;
		}

		if (this_type==20){

			x_shift=150;
			y_shift=400;
			circle_x_shift=-151;
			circle_y_shift=47;
			circle_rotation=210;
		}
		
		if (this_type==21){
			
			x_shift=-100;
			y_shift=150;
			circle_x_shift=-20;
			circle_y_shift=-60;
		}

		if (this_type==22){

			y_shift=450;
		}

		if (this_type==23){
			
			x_shift=-110;
			y_shift=130;
			circle_x_shift=-70;
			circle_y_shift=-60;
		}

		// The tutorial backdrop gets no click handler, unlike the notification one. Tutorials
		// close only through their own close button or destroy_tutorial.
		new_back_fade_tutorials = Instantiate(pop_up_back_fade_empty,new Vector3(0,0,0), Quaternion.Euler(0, 0,0)) as GameObject;
		new_back_fade_tutorials.transform.SetParent(tutorial_canvas.transform, false);	
	
		new_background_tutorial = Instantiate(popup_background_tutorial,new Vector3(x_shift,y_shift,0), Quaternion.Euler(0, 0,0)) as GameObject;
		new_background_tutorial.transform.SetParent(new_back_fade_tutorials.transform,false);

		Scroll_pop_ups thisBackground = new_background_tutorial.GetComponent<Scroll_pop_ups>();
		
		thisBackground.set_up_OPEN(first_pop_up_onscreen,false);



		if (this_type==20){

			// Type 20 anchors and pivots the background to the left-middle of its parent and
			// places it with fixed offsets instead of the position computed above.
			new_background_tutorial.GetComponent<RectTransform>().anchorMin=new Vector2 (0,0.5f);
			new_background_tutorial.GetComponent<RectTransform>().anchorMax=new Vector2 (0,0.5f);
			new_background_tutorial.GetComponent<RectTransform>().pivot=new Vector2 (0,0.5f);
			new_background_tutorial.GetComponent<RectTransform>().offsetMin=new Vector2 (250,380);
			new_background_tutorial.GetComponent<RectTransform>().offsetMax=new Vector2 (250,380);
		}




		// Every type from 20 up resizes the background's first child to 400 by 150.
		if (this_type>=20){
			
			thisBackground.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(400,150);
		}



		// Only types below 15 get a close button. Pressing it opens the leave-tutorial question
		// (type 8) instead of closing the tutorial directly.
		if (this_type<15){



			button_close_questions = Instantiate(button_close,new Vector3(-210,0 ,0), Quaternion.Euler(0, 0,0)) as GameObject;
			button_close_questions.transform.SetParent(new_background_tutorial.transform,false);
			button_close_questions.GetComponent<Image>().color=Colours.background;
			button_close_questions.transform.localScale = new Vector3(0.6f,0.6f,1);



            //button closes
			button_close_questions.GetComponentInChildren<Button>().onClick.AddListener(delegate{questions(string.Empty,Text_Data.QUESTION_leave_tutorial,8, 1);
						                                                                                               
			});

		}

		// Types 20, 21 and 23 get a pointer image at the circle offsets chosen above. Only type 20
		// rotates it, by 210 degrees about z.
		if (this_type==20 || this_type==21 || this_type==23  ){

			Image circle =  Instantiate(image_circle,new Vector3(circle_x_shift,circle_y_shift,0), Quaternion.Euler(0, 0,circle_rotation)) as Image;
			circle.transform.SetParent(new_background_tutorial.transform,false);
			circle.transform.localScale = new Vector3(1,1,1);
			circle.sprite=sprite_down_arrow;
			circle.GetComponent<Image>().color=Colours.white; 
		}



		// The details text is limited to 340 by 150 so it fits inside the tutorial background.
		details_tutorial = Instantiate(GenericText, new Vector3(0,0,0), Quaternion.Euler(0, 0,0)) as TextMeshProUGUI;
		details_tutorial.transform.SetParent(new_background_tutorial.transform,false);
        details_tutorial.GetComponent<RectTransform>().sizeDelta = new Vector2(340, 150);
		details_tutorial.fontSize = UI_layout.fontsize_medium_canvas;
		details_tutorial.characterSpacing = UI_layout.main_font_kerning;
		details_tutorial.color=Colours.background;
		details_tutorial.text=details;

	}



	public void destroy_tutorial(){

		if (new_background_tutorial!=null){

			// Starts the close transition with argument 1 if a tutorial exists.
			new_background_tutorial.GetComponent<Scroll_pop_ups>().start_close_transition(1);
			
		}

		// Resets first_pop_up_onscreen to 0, which go_to_store_from_anywhere requires before it
		// opens the store.
		first_pop_up_onscreen=0;
	}

	public void skip_level_popup (string the_title,string details,int this_type, int integer){

		open_pop_up();

		// The skip cost is stored in this_coin_cost when the popup is built.
		this_coin_cost = RemoteVariables.SKIP_LEVEL_COST;

		new_back_fade = Instantiate(pop_up_back_fade,new Vector3(0,0,0), Quaternion.Euler(0, 0,0)) as GameObject;
		new_back_fade.transform.SetParent(parentCanvas.transform, false);	
		
		new_background_skip_level = Instantiate(popup_background_notifications,new Vector3(0,pop_up_start_y,0), Quaternion.Euler(0, 0,0)) as GameObject;
		new_background_skip_level.transform.SetParent(new_back_fade.transform,false);
		Scroll_pop_ups thisBackground = new_background_skip_level.GetComponent<Scroll_pop_ups>();
		
		thisBackground.set_up_OPEN(first_pop_up_onscreen,false);

	

		button_skip_right = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(5,1,1,1,1,false,new_background_skip_level);
		button_skip_right.GetComponentInChildren<Button>().onClick.AddListener(delegate
		                                                                       {
			// The right button acts only after the popup is fully opaque, and only for type 3,
			// where it closes the popup and resumes the game. For other types it does nothing.
			if (new_background_skip_level.GetComponent<CanvasGroup>().alpha>=1){
	
				if (this_type==3){

					thisBackground.start_close_transition(0);
					SceneSingleton<skip_level_controller>.Instance.un_pause_game();
				}
			}
		});
		
		button_skip_left = SceneSingleton<BUTTONS>.Instance.make_dynamic_button(5,2,2,2,1,false,new_background_skip_level);
		// The left button closes without the opacity check. For type 3 it runs the coin check as
		// purchase type 12, index 1, costing SKIP_LEVEL_COST in coins.
		button_skip_left.GetComponentInChildren<Button>().onClick.AddListener(delegate {
			
			thisBackground.start_close_transition(0);

			if (this_type==3){
				
				SceneSingleton<POP_UP_generic>.Instance.check_enough_coins(12,1,RemoteVariables.SKIP_LEVEL_COST,false);	
			}
		});


		title_notification = Instantiate(GenericText, new Vector3(0,UI_layout.title_smallback_y,0), Quaternion.Euler(0, 0,0)) as TextMeshProUGUI;
		title_notification.transform.SetParent(new_background_skip_level.transform,false);
		title_notification.fontSize = UI_layout.fontsize_medium_large_canvas;
		title_notification.characterSpacing = UI_layout.main_font_kerning;
		title_notification.alignment=TextAlignmentOptions.Top;
		title_notification.text=the_title;
		
		details_notification = Instantiate(GenericText, new Vector3(0,40,0), Quaternion.Euler(0, 0,0)) as TextMeshProUGUI;
		details_notification.transform.SetParent(new_background_skip_level.transform,false);
		details_notification.fontSize = UI_layout.fontsize_medium_large_canvas;
		details_notification.characterSpacing = UI_layout.main_font_kerning;
		details_notification.text=details;
		



		
		// Only type 1 recolours the texts. Type 3 keeps the prefab's colours.
		if (this_type==1){
			title_notification.color=Colours.white;
			details_notification.color=Colours.white;
		}

	}

	/// <summary>
	/// Compares the balance of coins, or of new likes when likes_are_currency is true, against the
	/// cost. Purchase type 2 skips the comparison and always passes false for likes. Any other type
	/// calls confirm_purchase when the balance is at least the cost (50 against 50 passes).
	/// Otherwise it calls confirm_purchase(6, 0, 0, false) and logs a not-enough-coins event, so 50
	/// against 80 takes that path.
	/// </summary>
	public void check_enough_coins(int purchase_type,int purchase_index, int cost_in_coins,bool likes_are_currency){

		Debug.Log("checking coins");

		int coins_collected = 0;

		if ( likes_are_currency == false) {

			coins_collected = ResourcesSingleton<SaveDataManager>.Instance.GetCurrencyCollected();


		}


		if ( likes_are_currency == true) { 

			coins_collected = SaveDataManager.STATS_new_likes;
		}


		if (purchase_type != 2){
			
			if (coins_collected >= cost_in_coins)
			{

				confirm_purchase (purchase_type,purchase_index,cost_in_coins,likes_are_currency); 
				
			}
			
			else {
				
			
				confirm_purchase (6,0,0,false); 
				Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.UNLOCK_not_enough_coins);
				
			}
			
		}
		
		
		
		if (purchase_type == 2){
			
			
			confirm_purchase (purchase_type,purchase_index,cost_in_coins,false); 

		}
		



	}


	public void go_to_store_from_anywhere(){

		// Opens the store only when no tutorial is active, first_pop_up_onscreen is 0 and
		// index_to_rotate_to is not 2. It uses the same confirm_purchase(6, 0, 0, false) call as
		// the not-enough-coins branch.
		if (TUTORIALS.tutorial_active == false) {

		
		if (first_pop_up_onscreen==0) {
			
				if (Create_Main_Menu.index_to_rotate_to!= 2) {
			


					confirm_purchase(6, 0, 0, false); 
					
				}
				
			}

		}


		
		
	}
	public void go_to_create_from_anywhere(){



		// Switches straight to menu 6 with argument 0, with none of the guards that
		// go_to_store_from_anywhere applies.
		go_to_new_menu(6,0);
		
	}


	

}
