/*
 * xUnit tests for what the game displays: the camera and canvas fitting the screen ratio, the
 * XiaoMan picture, the sprites each crop picker chooses by id, the resource paths for every crop,
 * and the windmill, flying clock and puzzle animations. Each test starts a fresh game through Game
 * and reads components by scene path. It then changes the screen or calls picker methods, advances
 * time with Game.run, and checks values or the printed log.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DisplayTests
{
    [Fact]
    public void J22_camera_and_canvas_follow_the_screen_ratio_on_both_sides_of_the_design()
    {
        Game.start();
        Camera camera = Game.get<Camera>("Main Camera");
        CanvasScaler canvas = Game.get<CanvasScaler>("Canvas");
        // At the 1080 by 1920 design size the expected orthographic size is 10 / 0.5625 / 2, about
        // 8.889.
        Assert.Equal(10 / (1080f / 1920) / 2, camera.orthographicSize, 3);
        Game.log();
        // A taller 1080 by 2340 screen gives 10 / 0.4615 / 2, about 10.833, logged as 10.83, while
        // the canvas keeps matching width (0) against the 1080 by 1920 reference.
        Screen.SetResolution(1080, 2340, true);
        Game.run(0.1f);
        Assert.Equal(10 / (1080f / 2340) / 2, camera.orthographicSize, 3);
        Assert.Contains("Main Camera: orthographicSize = 10.83", Game.log());
        Assert.Equal(0, canvas.matchWidthOrHeight);
        Assert.Equal(new Vector2(1080, 1920), canvas.referenceResolution);
        // A wider 1536 by 2048 screen (ratio 0.75) brings the camera back to the design size of
        // about 8.889 instead of shrinking it, and the canvas switches to matching height (1).
        Screen.SetResolution(1536, 2048, true);
        Game.run(0.1f);
        Assert.Equal(10 / (1080f / 1920) / 2, camera.orthographicSize, 3);
        Assert.Equal(1, canvas.matchWidthOrHeight);
        Assert.Contains("Canvas: matchWidthOrHeight = 1", Game.log());
    }

    [Fact]
    public void J23_xiaoman_picture_comes_from_the_land_list()
    {
        Game.start();
        // The land list data is expected to give the RawImage a 3 by 4 picture named xiaoman.png.
        Texture texture = Game.get<RawImage>("XiaoMan/_Image").texture;
        Assert.Equal("xiaoman.png", texture.name);
        Assert.Equal((3, 4), (texture.width, texture.height));
    }

    [Fact]
    public void J24_pickers_choose_the_crop_picture_by_id_and_load_the_placeholder_art()
    {
        Game.start();
        seed seedPicker = Game.get<seed>("seed");
        RipeFruit ripe = Game.get<RipeFruit>("RipeFruit");
        Float_codeControl code = Game.get<Float_codeControl>("Float_codeControl");
        FruitCodeType land = Game.get<FruitCodeType>("Form_land/白菜");
        WareItem ware = Game.get<WareItem>("dialog/seedNoSprite");
        UnLockShw unLock = Game.get<UnLockShw>("dialog/jiesuodikuai");
        Order_item order = Game.get<Order_item>("order_1");
        // Each entry pairs the expected name prefix with a lambda that sets a crop id on one
        // picker and returns the sprite the picker then shows.
        var pickers = new (string prefix, System.Func<int, Sprite> pick)[]
        {
            ("", id => { seedPicker.setSeedType(id); return seedPicker.spriteCompent.sprite; }),
            ("LAND_", id => { ripe.setFruitType(id); return ripe.spriteCompent.sprite; }),
            ("", id => { code.setSeedType(id); return code.spriteCompent.sprite; }),
            ("LAND_", id => { land.setFruitType(id); return land.fruitTypeObj.sprite; }),
            ("", id => { land.setFloatCodeType(id); return land.floatCodeSpriteCompent.sprite; }),
            ("", id => { ware.setSeedType(id); return ware.spriteCompent.sprite; }),
            ("LAND_", id => { ware.setFruitType(id); return ware.spriteCompent.sprite; }),
            ("", id => { unLock.setSeedType(id); return unLock.spriteCompent.sprite; }),
            ("", id => { order.setSeedType(id); return order.spriteCompent.sprite; }),
        };
        string[] crops = { "BAI_CAI", "FAN_QIE", "NAN_GUA", "LUO_BO", "YU_MI", "QIE_ZI", "XI_GUA", "PU_TAO", "CAO_MEI" };
        foreach (var (prefix, pick) in pickers)
        {
            for (int id = 0; id <= 9; id++)
            {
                // Ids 0 and 1 both give cabbage and id 9 gives strawberry; for example, the land
                // picker with id 4 must show LAND_LUO_BO.
                Assert.Equal(prefix + crops[id == 0 ? 0 : id - 1], pick(id).name);
            }
        }
        code.setJiasujiType();
        Assert.Equal("JIASUJI", code.spriteCompent.sprite.name);

        // The stub's overrideSprite falls back to sprite, so these checks pass whichever of the
        // two the scripts assigned.
        Assert.Equal("LandFruit/luobo_fruit", Game.get<WareHouseItem>("WareHouseItem").itemImg.overrideSprite.name);
        land_item_type landType = Game.get<land_item_type>("land_item_type");
        landType.setLandType(2);
        Assert.Equal("Land/landUnLand", landType.landType.overrideSprite.name);
        float_code floatCode = Game.get<float_code>("float_code");
        // The first argument of setFloatImage picks the kind: 0 with 3 gives the pumpkin seed, and
        // 2 gives the big coin.
        floatCode.setFloatImage(0, 3);
        Assert.Equal("Seed/nangua_seed", floatCode.floatImg.overrideSprite.name);
        floatCode.setFloatImage(2, 3);
        Assert.Equal("Seed/BigCoin", floatCode.floatImg.overrideSprite.name);
        ResourcesUtil res = ResourcesUtil.getRes();
        // For crop indexes 0 to 8, each of the five path getters must name a sprite that
        // Resources.Load can find.
        for (int i = 0; i < 9; i++)
        {
            foreach (string path in new[] { res.getFruitRes(i), res.getSeedRes(i), res.getUnLandRes(i), res.getChengshuRes(i), res.getLandRes(i) })
            {
                Assert.NotNull(Resources.Load(path, typeof(Sprite)));
            }
        }
    }

    [Fact]
    public void J25_windmill_turns_clock_rises_and_goes_fragment_flies_and_hides()
    {
        Game.start();
        Transform mill = Game.obj("WindMill").transform;
        float angle = mill.localEulerAngles.z;
        // One second of frames must change the windmill's z angle.
        Game.run(1);
        Assert.NotEqual(angle, mill.localEulerAngles.z);

        Game.get<NewFruitControl>("Form_land/南瓜").showClockTime(2);
        Transform clock = Game.obj("南瓜/flyClock(Clone)").transform;
        // Half a second in, the clock has risen by 10 to 100 units, and by 1.1 s it has been
        // destroyed.
        Game.run(0.5f);
        Assert.InRange(clock.localPosition.y, 10, 100);
        Game.run(0.6f);
        Assert.Null(Game.obj("南瓜/flyClock(Clone)"));

        Game.get<FarmControl>("Form_land").getPuzzleCode(0);
        // The puzzle piece first swells (scale 1.05 to 1.2 at 0.3 s), then shrinks while its image
        // turns, and by 1.2 s it is hidden and back at the origin.
        Game.run(0.3f);
        Transform puzzle = Game.obj("Form_land/floatpuzzle").transform;
        Assert.InRange(puzzle.localScale.x, 1.05f, 1.2f);
        Game.run(0.5f);
        Assert.InRange(puzzle.localScale.x, 0.8f, 1.19f);
        Assert.NotEqual(0, Game.obj("floatpuzzle/img").transform.localEulerAngles.z);
        Game.run(0.4f);
        Assert.False(Game.shown("Form_land/floatpuzzle"));
        Assert.Equal(Vector3.zero, puzzle.localPosition);
    }
}
