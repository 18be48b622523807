// Tests for the token economy: upgrade shop, booster pick, boosters and upgrades at level start, pickups and loot.
using System;
using System.Collections.Generic;
using System.Linq;
using DarkTonic.CoreGameKit;
using Eltanix.Boosters;
using Eltanix.Events;
using Eltanix.Gameplay;
using Eltanix.Pickups;
using Eltanix.Purchases;
using Eltanix.Save;
using Eltanix.SelfieMode;
using Eltanix.UI.PowerupSelection;
using Eltanix.UI.UpgradeShop;
using Eltanix.Upgrades;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the shop, booster menu and gameplay objects by hand, setting private fields by name, and
/// checks tokens, stats and drops.
/// </summary>
public class EconomyTests
{
    // A child object under an (inactive) parent with the components added in order; it wakes when the root is activated.
    static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        var go = new GameObject(name);
        // false keeps the child's local position rather than its world one; a root gets no parent
        // and is deactivated so nothing under it wakes early.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        else go.SetActive(false);
        foreach (var c in components) go.AddComponent(c);
        return go;
    }

    /// <summary>
    /// Fields come as name and value pairs in turn, so an odd count would read past the end; the
    /// component must already be on the object.
    /// </summary>
    static T C<T>(GameObject go, params object[] fields) where T : Component
    {
        var c = go.GetComponent<T>();
        for (int i = 0; i < fields.Length; i += 2) c.Set((string)fields[i], fields[i + 1]);
        return c;
    }

    // An asset as its file holds it: fields set, then woken (OnEnable) as on load.
    static T Asset<T>(params object[] fields) where T : ScriptableObject
    {
        var a = ScriptableObject.CreateInstance<T>();
        for (int i = 0; i < fields.Length; i += 2) a.Set((string)fields[i], fields[i + 1]);
        // CreateInstance wakes the asset before any field is set; the copy made here wakes with
        // the fields already in place.
        return Object.Instantiate(a);
    }

    // CharacterStats as a prefab holds them: name, value pairs (Value = Max, Min 0).
    static void Stats(GameObject go, params object[] kv)
    {
        var keys = new List<string>();
        var values = new List<Stat>();
        for (int i = 0; i < kv.Length; i += 2)
        {
            keys.Add((string)kv[i]);
            // Value and max value both start at the given number.
            values.Add(new Stat().Set("m_floatValue", kv[i + 1]).Set("m_floatMaxValue", kv[i + 1]));
        }
        // The keys and values lists are filled first, then OnAfterDeserialize is called by hand as
        // after loading the lists.
        go.AddComponent<CharacterStats>().Set("m_keys", keys).Set("m_values", values).OnAfterDeserialize();
    }

    /// <summary>
    /// Reads the stat's current Value, which boosters and upgrades change.
    /// </summary>
    static float StatOf(GameObject go, string key) { go.GetComponent<CharacterStats>().GetStat(key, out var s); return s.Value; }
    static string Text(GameObject go) => go.GetComponent<TextMeshProUGUI>().text;
    static bool Interactable(GameObject go) => go.GetComponent<Selectable>().interactable;

    /// <summary>
    /// The cost at list index i goes with upgrade level i + 1 cast to the enum, so the first cost
    /// is the level-one price.
    /// </summary>
    static List<UpgradePurchase> HeatblastUpgrades(params int[] costs) => costs.Select((cost, i) => Asset<UpgradePurchase>("m_cost", cost,
        "m_upgradeAsset", Asset<HeatblastUpgrade>("m_type", AlienFormType.HEATBLAST, "m_level", (UpgradeLevel)(i + 1)))).ToList();

    // A shop item as the upgrade shop prefab joins it.
    static GameObject UpgradeItem(GameObject parent, List<UpgradePurchase> upgrades)
    {
        // The item is a button plus the parts that show its cost and level and decide whether it
        // can be pressed.
        var item = Child(parent, "Heatblast", typeof(Button), typeof(AlienFormInfo), typeof(PurchaseAssetInfo), typeof(ManageUpgradesForCharacter),
            typeof(SetInteractableIfUpgradeable), typeof(SetTextWithCost), typeof(SetTextWithLevel));
        C<AlienFormInfo>(item, "m_type", AlienFormType.HEATBLAST);
        // The purchase asset starts at the first upgrade in the list.
        C<PurchaseAssetInfo>(item, "m_asset", upgrades[0]);
        C<ManageUpgradesForCharacter>(item, "m_allUpgrades", upgrades);
        C<SetTextWithCost>(item, "m_textMesh", Child(item, "Cost", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
        C<SetTextWithLevel>(item, "m_textMesh", Child(item, "Level", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
        return item;
    }

    // The purchase confirmation dialog with its preview parent and its cancel and confirm buttons.
    static (GameObject dialog, GameObject preview) ConfirmationDialog(GameObject shop)
    {
        var dialog = Child(shop, "Dialog", typeof(PurchaseConfirmation));
        var preview = Child(dialog, "Preview");
        C<PurchaseConfirmation>(dialog, "m_upgradeParent", preview.transform, "m_cancelButton", Child(dialog, "Cancel", typeof(Button)).GetComponent<Button>(),
            "m_confirmButton", Child(dialog, "Confirm", typeof(Button)).GetComponent<Button>());
        return (dialog, preview);
    }

    /// <summary>
    /// Starting with 200 tokens, buys the first upgrade for 50 and the second for 80, leaving 70,
    /// which cannot pay for the third at 120.
    /// </summary>
    [Fact]
    public void UpgradeShopShowsTheNextUpgradeAndBuysItDirectlyOrThroughTheConfirmation()
    {
        World.Fresh();
        // The save holds 200 tokens and no Heatblast upgrade yet.
        Globals.SaveData = new SaveData.SaveDataBuilder().NumOmnitrixTokens(200).Finish();
        var shop = Child(null, "Shop");
        var upgradesPage = Child(shop, "Upgrades Page");
        var item = UpgradeItem(upgradesPage, HeatblastUpgrades(50, 80, 120, 160, 200));
        item.AddComponent<PurchaseOnClick>();
        var tokens = Child(shop, "Tokens", typeof(TextMeshProUGUI), typeof(SetNumOmnitrixTokens));
        var (dialog, preview) = ConfirmationDialog(shop);
        // Activating the root wakes everything under it at once, after all fields are set.
        shop.SetActive(true);
        EngineLoop.Frame();
        // The level text shows the level on offer, 1 before anything is bought, alongside its cost
        // and the token count.
        Assert.Equal(new[] { "50", "1", "200" }, new[] { Text(item.transform.Find("Cost").gameObject), Text(item.transform.Find("Level").gameObject), Text(tokens) });
        Assert.True(Interactable(item));

        // PurchaseOnClick buys at once without the dialog: 200 − 50 = 150 tokens, and the offer
        // moves on to level 2 at 80.
        Program.Click("Heatblast");
        EngineLoop.Frame();
        Assert.Equal(UpgradeLevel.LEVEL_ONE, Globals.SaveData.GetUpgradeLevelForCharacter(AlienFormType.HEATBLAST));
        Assert.Equal(new[] { "80", "2", "150" }, new[] { Text(item.transform.Find("Cost").gameObject), Text(item.transform.Find("Level").gameObject), Text(tokens) });

        var confirmation = dialog.GetComponent<PurchaseConfirmation>();
        // Purchase opens the dialog with one preview object under its upgrade parent.
        confirmation.Purchase(item);
        EngineLoop.Frame();
        Assert.Equal(1, preview.transform.childCount);
        // Cancel removes the preview and takes no tokens.
        Program.Click("Cancel");
        EngineLoop.Frame();
        Assert.Equal(0, preview.transform.childCount);
        Assert.Equal(150, Globals.SaveData.NumOmnitrixTokens);

        confirmation.Purchase(item);
        EngineLoop.Frame();
        // Confirm buys level two: 150 − 80 = 70 tokens, and the offer moves on to level 3 at 120.
        Program.Click("Confirm");
        EngineLoop.Frame();
        Assert.Equal(0, preview.transform.childCount);
        Assert.Equal(UpgradeLevel.LEVEL_TWO, Globals.SaveData.GetUpgradeLevelForCharacter(AlienFormType.HEATBLAST));
        Assert.Equal(new[] { "120", "3", "70" }, new[] { Text(item.transform.Find("Cost").gameObject), Text(item.transform.Find("Level").gameObject), Text(tokens) });
        // 70 tokens cannot pay for 120, so the button stops taking input.
        Assert.False(Interactable(item));
    }

    /// <summary>
    /// Pages right to a booster at 30 and an unlock at 90 with 100 tokens, and checks that each
    /// button follows the token count.
    /// </summary>
    [Fact]
    public void ShopPagesToBoostersAndUnlocksThatBuyOnlyWhenAffordable()
    {
        World.Fresh();
        Globals.SaveData = new SaveData.SaveDataBuilder().NumOmnitrixTokens(100).Finish();
        var shop = Child(null, "Shop");
        var pages = new List<GameObject> { Child(shop, "Page 1"), Child(shop, "Page 2") };
        // Page 2 starts hidden, and the pager shows one page at a time.
        pages[1].SetActive(false);
        var left = Child(shop, "Left", typeof(Button)).GetComponent<Button>();
        var right = Child(shop, "Right", typeof(Button)).GetComponent<Button>();
        Child(shop, "Pager", typeof(StorePager)).GetComponent<StorePager>().Set("m_pages", pages).Set("m_pageLeft", left).Set("m_pageRight", right);
        // Items are built on page 2, so they only show after paging right.
        GameObject Item(string name, PurchaseAsset asset)
        {
            var go = Child(pages[1], name, typeof(Button), typeof(PurchaseAssetInfo), typeof(SetInteractableIfAffordable), typeof(PurchaseOnClick));
            C<PurchaseAssetInfo>(go, "m_asset", asset);
            return go;
        }
        var booster = Item("Damage Booster", Asset<BoosterPurchase>("m_cost", 30, "m_boosterAsset", Asset<DamageBoosterAsset>("m_type", BoosterType.DAMAGE)));
        var unlock = Item("Unlock Overflow", Asset<CharacterUnlockPurchase>("m_cost", 90, "m_type", AlienFormType.OVERFLOW));
        shop.SetActive(true);
        EngineLoop.Frame();
        // On the first page there is nowhere left to go, so the left button is off.
        Assert.False(left.interactable);

        // Paging right to the last page turns left on and right off.
        Program.Click("Right");
        EngineLoop.Frame();
        Assert.False(pages[0].activeSelf);
        Assert.True(pages[1].activeSelf && left.interactable && !right.interactable);
        Assert.True(Interactable(booster) && Interactable(unlock));

        // The booster costs 30: 100 − 30 = 70 tokens, and one damage booster is saved.
        Program.Click("Damage Booster");
        Assert.Equal(1, Globals.SaveData.GetNumPurchasedBoostersOfType(BoosterType.DAMAGE));
        Assert.Equal(70, Globals.SaveData.NumOmnitrixTokens);
        // 70 is below the unlock's 90, so the unlock button turns off.
        Assert.False(Interactable(unlock));
        // Clicking the disabled unlock does nothing, and calling Purchase directly returns false
        // without taking tokens.
        Program.Click("Unlock Overflow");
        Assert.False(Globals.SaveData.GetIsCharacterUnlocked(AlienFormType.OVERFLOW));
        Assert.False(unlock.GetComponent<PurchaseAssetInfo>().Asset.Purchase(Globals.SaveData));
        Assert.Equal(70, Globals.SaveData.NumOmnitrixTokens);

        // Tokens are set straight on the save; the button is checked right away, with no frame run
        // first.
        Globals.SaveData.NumOmnitrixTokens = 90;
        Assert.True(Interactable(unlock));
        // Buying at exactly 90 leaves 0 tokens and unlocks the character along with both of its
        // selfie heads.
        Program.Click("Unlock Overflow");
        Assert.Equal(0, Globals.SaveData.NumOmnitrixTokens);
        Assert.True(Globals.SaveData.GetIsCharacterUnlocked(AlienFormType.OVERFLOW));
        Assert.True(Globals.SaveData.GetIsHeadUnlocked(SelfieModeHeads.OVERFLOW) && Globals.SaveData.GetIsHeadUnlocked(SelfieModeHeads.CLASSIC_OVERFLOW));
        // With 0 tokens the 30-token booster can no longer be bought.
        Assert.False(Interactable(booster));
    }

    /// <summary>
    /// From saved level four, the next upgrade is level five at 50; two Purchase calls and one
    /// Confirm buy it once.
    /// </summary>
    [Fact]
    public void UpgradeButtonStopsAtTheTopLevelAndOneConfirmBuysOnce()
    {
        World.Fresh();
        Globals.SaveData = new SaveData.SaveDataBuilder().NumOmnitrixTokens(1000)
            .UpgradeLevelForCharacter(AlienFormType.HEATBLAST, UpgradeLevel.LEVEL_FOUR).Finish();
        var shop = Child(null, "Shop");
        var item = UpgradeItem(shop, HeatblastUpgrades(10, 20, 30, 40, 50));
        var (dialog, preview) = ConfirmationDialog(shop);
        shop.SetActive(true);
        EngineLoop.Frame();
        Assert.True(Interactable(item));

        dialog.GetComponent<PurchaseConfirmation>().Purchase(item);
        // A second Purchase before the confirm does not lead to a second buy or a second preview.
        dialog.GetComponent<PurchaseConfirmation>().Purchase(item);
        Program.Click("Confirm");
        EngineLoop.Frame();
        // One purchase at 50: 1000 − 50 = 950.
        Assert.Equal(950, Globals.SaveData.NumOmnitrixTokens);
        Assert.Equal(0, preview.transform.childCount);
        Assert.Equal(UpgradeLevel.LEVEL_FIVE, Globals.SaveData.GetUpgradeLevelForCharacter(AlienFormType.HEATBLAST));
        // Level five is the last upgrade in the list, so the button is off even though 950 tokens
        // are left.
        Assert.False(Interactable(item));
    }

    /// <summary>
    /// With two damage boosters saved, selects one, takes it back, selects it again and writes the
    /// count back to the save.
    /// </summary>
    [Fact]
    public void BoosterPickShowsSavedCountsSelectsOntoTheBoosterObjectAndCommits()
    {
        World.Fresh();
        Globals.SaveData = new SaveData.SaveDataBuilder().NumPurchasedBoostersOfType(BoosterType.DAMAGE, 2).Finish();
        var damage = Asset<DamageBoosterAsset>("m_type", BoosterType.DAMAGE);
        var menu = Child(null, "Booster Menu");
        var selectedParent = Child(menu, "Selected");
        GameObject Booster(string name, BoosterAsset asset)
        {
            // Each booster is a button with its asset, a count text and a hidden selected mark.
            var go = Child(menu, name, typeof(Button), typeof(BoosterAssetInfo), typeof(BoosterComponents));
            C<BoosterAssetInfo>(go, "m_asset", asset);
            var selected = Child(go, "Selected Mark");
            selected.SetActive(false);
            C<BoosterComponents>(go, "m_boosterText", Child(go, "Count", typeof(TextMeshProUGUI)), "m_selected", selected);
            return go;
        }
        var boosters = new List<GameObject> { Booster("Damage", damage), Booster("Defense", Asset<DefenseBoosterAsset>("m_type", BoosterType.DEFENSE)) };
        // The manager knows the booster buttons and where the chosen copy goes.
        var manager = Child(menu, "Manager", typeof(SelectedPowerup)).GetComponent<SelectedPowerup>()
            .Set("m_boosters", boosters).Set("m_selectedBoosterParent", selectedParent.transform);
        menu.SetActive(true);
        // Two frames run before the counts are checked.
        EngineLoop.Frame();
        EngineLoop.Frame();
        // Counts show as "X" plus the saved number; the defense booster has none, so its button is
        // off.
        Assert.Equal(new[] { "X2", "X0" }, boosters.Select(b => Text(b.transform.Find("Count").gameObject)));
        Assert.Equal(new[] { true, false }, boosters.Select(Interactable));

        // Selecting puts the asset on the BoosterData of the object tagged Booster, and the count
        // shows one fewer.
        Program.Click("Damage");
        EngineLoop.Frame();
        var data = GameObject.FindGameObjectWithTag("Booster").GetComponent<BoosterData>();
        Assert.Same(damage, data.Booster);
        Assert.Equal("X1", Text(boosters[0].transform.Find("Count").gameObject));
        // Once selected, the damage button stays off even though one is left.
        Assert.False(Interactable(boosters[0]));
        // A copy of the chosen booster sits under the selected parent with its mark shown.
        var chosen = selectedParent.transform.GetChild(0).gameObject;
        Assert.True(chosen.transform.Find("Selected Mark").gameObject.activeSelf);

        // Clicking the copy takes the booster back: the data is cleared, the copy removed and the
        // count shows 2 again.
        Program.Click(chosen.name);
        EngineLoop.Frame();
        Assert.Null(data.Booster);
        Assert.Equal(0, selectedParent.transform.childCount);
        Assert.Equal("X2", Text(boosters[0].transform.Find("Count").gameObject));

        Program.Click("Damage");
        // Committing writes the shown count to the save: 2 − 1 = 1.
        manager.CommitBoosterCountToSave();
        Assert.Equal(1, Globals.SaveData.GetNumPurchasedBoostersOfType(BoosterType.DAMAGE));
        Assert.Same(damage, data.Booster);
    }

    /// <summary>
    /// With Heatblast saved at level two and an upgrade boost object present, checks the stats the
    /// booster and the upgrade give at level start.
    /// </summary>
    [Fact]
    public void LevelStartAppliesTheChosenBoosterAndTheBoostedUpgrade()
    {
        World.Fresh();
        Globals.SaveData = new SaveData.SaveDataBuilder().UpgradeLevelForCharacter(AlienFormType.HEATBLAST, UpgradeLevel.LEVEL_TWO).Finish();
        // The booster data and the boost are found by their tags.
        var booster = new GameObject("Booster Data") { tag = "Booster" };
        booster.AddComponent<BoosterData>().Booster = Asset<DamageBoosterAsset>("m_type", BoosterType.DAMAGE, "m_damageMultiplier", 1.5f);
        var boost = new GameObject("Boost") { tag = "UpgradeLevelBoost" };
        // Both are kept across scene loads, as when they are carried over from the menu.
        Object.DontDestroyOnLoad(booster);
        Object.DontDestroyOnLoad(boost);
        // Seven upgrades, i from 0 to 6, each adding 10 × i health and a special ability duration
        // of i.
        var upgrades = Enumerable.Range(0, 7).Select(i => (UpgradeAsset)Asset<HeatblastUpgrade>("m_type", AlienFormType.HEATBLAST,
            "m_level", (UpgradeLevel)i, "m_addedHealth", 10f * i, "m_specialAbilityDuration", (float)i)).ToList();
        var heatblast = Child(null, "Heatblast", typeof(AlienFormInfo));
        C<AlienFormInfo>(heatblast, "m_type", AlienFormType.HEATBLAST);
        Stats(heatblast, "HEALTH", 100f, "SPECIAL_ABILITY_COOLDOWN", 10f, "DAMAGE_MULTIPLIER", 1f);
        heatblast.AddComponent<ApplyBooster>();
        heatblast.AddComponent<ApplyUpgrades>().Set("m_allUpgrades", AllUpgrades.Make(upgrades));
        heatblast.AddComponent<CleanupBooster>();
        // Activating the root wakes the three components together, and one frame lets them act.
        heatblast.SetActive(true);
        EngineLoop.Frame();

        // 130 = 100 + 30 and 7 = 10 − 3 match the i = 3 upgrade, one past the i = 2 entry; the
        // damage multiplier comes from the booster.
        Assert.Equal(new[] { 1.5f, 130f, 7f }, new[] { "DAMAGE_MULTIPLIER", "HEALTH", "SPECIAL_ABILITY_COOLDOWN" }.Select(k => StatOf(heatblast, k)));
        // After one frame both objects are back in the active scene, so they no longer outlive the
        // next load.
        Assert.Equal(SceneManager.GetActiveScene(), booster.scene);
        Assert.Equal(SceneManager.GetActiveScene(), boost.scene);
        Assert.DoesNotContain(LogRecorder.Lines, l => l.StartsWith("Exception"));
    }

    /// <summary>
    /// Applies four booster assets to one alien and checks every stat they name, plus damage taken
    /// through the block.
    /// </summary>
    [Fact]
    public void EachBoosterChangesTheStatsItsAssetNames()
    {
        World.Fresh();
        var alien = Child(null, "Four Arms", typeof(AlienFormInfo));
        C<AlienFormInfo>(alien, "m_type", AlienFormType.FOUR_ARMS);
        Stats(alien, "HEALTH", 200f, "ATTACK_SPEED", 1f, "SPECIAL_ABILITY_COOLDOWN", 10f, "OMNITRIX_TOKEN_MULTIPLIER", 1f, "BONUS_OMNITRIX_TOKENS", 0f,
            "OMNITRIX_RECHARGE_RATE", 0.1f, "BONUS_OMNITRIX_CHARGE", 0f);
        alien.AddComponent<Health>();
        // The boosters below are applied directly, with no frame run first.
        alien.SetActive(true);

        // Attack speed 1 × 0.8 − 0.1 = 0.7; cooldown 10 × 0.5 − 1 = 4.
        Asset<AttackSpeedBoosterAsset>("m_attackSpeedPercentage", 0.8f, "m_attackSpeedFlatAmount", 0.1f,
            "m_specialAbilityPercentage", 0.5f, "m_specialAbilityFlatAmount", 1f).Apply(alien);
        Asset<CurrencyBoosterAsset>("m_omnitrixTokenMultiplier", 2f, "m_bonusOmnitrixTokens", 3f).Apply(alien);
        Asset<DefenseBoosterAsset>("m_blockPercentage", 0.25f).Apply(alien);
        // Only one recharge rate entry is non-zero, and 0.1 + 0.05 = 0.15 is the rate expected
        // below.
        Asset<EnergyBoosterAsset>("m_bonusChargePerOmnitrixToken", 0.2f, "m_omnitrixRechargeRates",
            new[] { 0f, 0f, 0f, 0.05f, 0f, 0f, 0f, 0f, 0f, 0f, 0f }).Apply(alien);
        // With a block of 0.25, 100 damage takes 75: 200 − 75 = 125.
        alien.GetComponent<Health>().ApplyDamage(new DamageInfo { DamageAmount = 100f });

        // Rounding to four places removes float error before the exact comparison.
        Assert.Equal(new[] { 0.7f, 4f, 2f, 3f, 0.15f, 0.2f, 125f }, new[] { "ATTACK_SPEED", "SPECIAL_ABILITY_COOLDOWN", "OMNITRIX_TOKEN_MULTIPLIER",
            "BONUS_OMNITRIX_TOKENS", "OMNITRIX_RECHARGE_RATE", "BONUS_OMNITRIX_CHARGE", "HEALTH" }.Select(k => (float)Math.Round(StatOf(alien, k), 4)));
    }

    /// <summary>
    /// Three aliens share one upgrade list; each uses only the entry that matches its own type and
    /// saved level.
    /// </summary>
    [Fact]
    public void UpgradesAtTheSavedLevelChangeEachAliensOwnStats()
    {
        World.Fresh();
        Globals.SaveData = new SaveData.SaveDataBuilder().UpgradeLevelForCharacter(AlienFormType.CANNONBOLT, UpgradeLevel.LEVEL_FIVE)
            .UpgradeLevelForCharacter(AlienFormType.WILDVINE, UpgradeLevel.LEVEL_ONE).UpgradeLevelForCharacter(AlienFormType.GREY_MATTER, UpgradeLevel.LEVEL_THREE).Finish();
        var all = AllUpgrades.Make(new List<UpgradeAsset>
        {
            Asset<CannonboltUpgrade>("m_type", AlienFormType.CANNONBOLT, "m_level", UpgradeLevel.LEVEL_FIVE, "m_addedHealth", 50f, "m_blockDamagePercentage", 0.6f),
            Asset<CannonboltUpgrade>("m_type", AlienFormType.CANNONBOLT, "m_level", UpgradeLevel.LEVEL_SIX, "m_addedHealth", 90f, "m_blockDamagePercentage", 0.9f),
            Asset<WildvineUpgrade>("m_type", AlienFormType.WILDVINE, "m_level", UpgradeLevel.LEVEL_ONE, "m_addedHealth", 5f, "m_tangledDuration", 1.5f),
            Asset<GreyMatterUpgrade>("m_type", AlienFormType.GREY_MATTER, "m_level", UpgradeLevel.LEVEL_THREE, "m_addedHealth", 20f),
        });
        // Each alien starts with 100 health, a 0.2 block and a 2-second stun, and is activated as
        // soon as it is built.
        GameObject Alien(AlienFormType type, params Type[] extra)
        {
            var go = Child(null, type.ToString(), typeof(AlienFormInfo));
            C<AlienFormInfo>(go, "m_type", type);
            Stats(go, "HEALTH", 100f, "BLOCK_DAMAGE_PERCENTAGE", 0.2f, "STUN_DURATION", 2f);
            foreach (var t in extra) go.AddComponent(t);
            go.AddComponent<ApplyUpgrades>().Set("m_allUpgrades", all);
            go.SetActive(true);
            return go;
        }
        // Cannonbolt at level five: 100 + 50 = 150, and its block becomes 0.6, replacing 0.2; the
        // level six entry is not used.
        var cannonbolt = Alien(AlienFormType.CANNONBOLT);
        // Wildvine at level one: 100 + 5 = 105, and the stun goes 2 + 1.5 = 3.5.
        var wildvine = Alien(AlienFormType.WILDVINE);
        // Grey Matter gets an Animator so its upgrade level can also be set as an animator
        // integer.
        var greyMatter = Alien(AlienFormType.GREY_MATTER, typeof(Animator));
        EngineLoop.Frame();

        Assert.Equal(new[] { 150f, 0.6f }, new[] { StatOf(cannonbolt, "HEALTH"), StatOf(cannonbolt, "BLOCK_DAMAGE_PERCENTAGE") });
        Assert.Equal(new[] { 105f, 3.5f }, new[] { StatOf(wildvine, "HEALTH"), StatOf(wildvine, "STUN_DURATION") });
        Assert.Equal(120f, StatOf(greyMatter, "HEALTH"));
        // The Animator's UpgradeLevel is 3 for level three.
        Assert.Equal(3, greyMatter.GetComponent<Animator>().GetInteger("UpgradeLevel"));
    }

    /// <summary>
    /// Each tuple becomes one entry with type, probability, tokens and charge; no tuples makes an
    /// empty table.
    /// </summary>
    static LootTable Table(params (PickupType type, float probability, int tokens, float charge)[] entries) =>
        Asset<LootTable>("m_entries", entries.Select(e => new Pickup().Set("m_type", e.type).Set("m_probability", e.probability)
            .Set("m_numOmnitrixTokens", e.tokens).Set("m_omnitrixCharge", e.charge)).ToList());

    /// <summary>
    /// A pickup prefab with a gravity-free rigidbody, a sphere collider, the pickup kind and
    /// tracker registration.
    /// </summary>
    static Transform PickupPrefab(string name, Type kind)
    {
        var prefab = Prefab.Create(name);
        prefab.AddComponent<SphereCollider>();
        prefab.AddComponent<Rigidbody>().useGravity = false;
        prefab.AddComponent(kind);
        prefab.AddComponent<RegisterWithCollectibleTracker>();
        return prefab.transform;
    }

    /// <summary>
    /// Drops energy from a destroyed drone and tokens from a despawned grunt, then collects both
    /// and checks the charge, tokens and retrieved events.
    /// </summary>
    [Fact]
    public void EnemiesDropLootThatHomesToThePlayerAndCreditsEnergyAndTokens()
    {
        World.Fresh();
        Globals.SaveData = new SaveData.SaveDataBuilder().NumOmnitrixTokens(10).Finish();
        // The layer names are set so that layers 14 and 15 can be looked up by name.
        LayerMask.StandInLayerNames[14] = "INACTIVE_COLLECTIBLES";
        LayerMask.StandInLayerNames[15] = "ACTIVE_COLLECTIBLES";
        int retrieved = 0;
        // retrieved counts each time all collectibles are reported retrieved.
        Globals.EventDispatcher.AddListener(GameEvents.ALL_COLLECTIBLES_RETRIEVED, m => retrieved++);
        var camera = Child(null, "Main Camera", typeof(SphereCollider), typeof(Omnitrix), typeof(FindGameObjectInReticle), typeof(GetCollectibleInReticle));
        camera.tag = "MainCamera";
        // Transforming costs 0.5 charge, which is the charge left after the transform below.
        C<Omnitrix>(camera, "m_transformationCost", 0.5f);
        // The reticle looks only at layer 14, the inactive collectibles layer.
        C<FindGameObjectInReticle>(camera, "m_mask", (LayerMask)(1 << 14), "m_reticleSize", 0.5f);
        C<GetCollectibleInReticle>(camera, "m_target", camera.transform);
        var ben = Child(camera, "Ben", typeof(AlienFormInfo));
        // Ben doubles tokens, adds 1 bonus token and adds 0.1 bonus charge to each energy pickup.
        Stats(ben, "OMNITRIX_TOKEN_MULTIPLIER", 2f, "BONUS_OMNITRIX_TOKENS", 1f, "BONUS_OMNITRIX_CHARGE", 0.1f);
        var tracker = new GameObject("Tracker", typeof(CollectibleTracker)) { tag = "CollectibleTracker" }.GetComponent<CollectibleTracker>();
        var energy = PickupPrefab("Energy", typeof(OmnitrixEnergy));
        var token = PickupPrefab("Token", typeof(OmnitrixTokens));
        var zap = AudioClip.Create("Zap", 1, 1, 44100, false);
        // The energy pickup plays its one clip when collected and spawns Sparkle from its spawn
        // point.
        energy.gameObject.AddComponent<PlayRandomClipOnCollected>().Set("m_clipsToPlay", new[] { zap }).Set("m_audioSource", energy.gameObject.AddComponent<AudioSource>());
        energy.gameObject.AddComponent<SpawnPrefabOnCollected>().Set("m_prefab", Prefab.Create("Sparkle").transform).Set("m_spawnPoint", energy);
        var drone = new GameObject("Drone");
        drone.transform.position = new Vector3(0, 0, 5);
        // The drone's table always gives energy worth 0.2 charge and drops it when the drone is
        // destroyed.
        drone.AddComponent<SpawnPickupOnDestroy>().Set("m_table", Table((PickupType.OMNITRIX_ENERGY, 1f, 0, 0.2f)))
            .Set("m_omnitrixEnergyPrefab", energy).Set("m_omnitrixTokenPrefab", token);
        var grunt = new GameObject("Grunt");
        grunt.transform.position = new Vector3(0, 5, 0);
        // The grunt's table always gives 5 tokens and drops them when the grunt is despawned
        // through PoolBoss.
        grunt.AddComponent<SpawnPickupOnDespawned>().Set("m_table", Table((PickupType.OMNITRIX_TOKENS, 1f, 5, 0f)))
            .Set("m_omnitrixEnergyPrefab", energy).Set("m_omnitrixTokenPrefab", token);
        camera.SetActive(true);
        EngineLoop.Frame();
        var omnitrix = camera.GetComponent<Omnitrix>();
        omnitrix.TransformToAlien(AlienFormType.BEN);
        Assert.Equal(0.5f, omnitrix.OmnitrixCharge);

        Object.Destroy(drone);
        PoolBoss.Despawn(grunt.transform);
        // A tenth of a second lets both drops spawn and set themselves up.
        EngineLoop.Run(0.1f);
        var droppedEnergy = Object.FindObjectOfType<OmnitrixEnergy>();
        var droppedToken = Object.FindObjectOfType<OmnitrixTokens>();
        Assert.Equal(new Vector3(0, 5, 0), droppedToken.transform.position);
        // The energy homes in on the camera and is on layer 15, the active layer.
        Assert.Same(camera.transform, droppedEnergy.GetComponent<Homing>().Target);
        Assert.Equal(15, droppedEnergy.gameObject.layer);
        Assert.Same(zap, droppedEnergy.GetComponent<AudioSource>().StandInPlays.Single().clip);
        // 0.5 + 0.2 + 0.1 bonus = 0.8 charge.
        droppedEnergy.SendMessage("OnTriggerEnter", camera.GetComponent<Collider>());
        Assert.Equal(0.8f, omnitrix.OmnitrixCharge, 4);
        // Collecting hides the pickup and spawns Sparkle where the drone was.
        Assert.False(droppedEnergy.gameObject.activeSelf);
        Assert.Equal(new Vector3(0, 0, 5), GameObject.Find("Sparkle(Clone)").transform.position);
        // The token is still out, so not everything has been retrieved yet.
        Assert.Equal(0, retrieved);

        // Collecting everything turns on homing for the token still out.
        tracker.CollectAll();
        Assert.True(droppedToken.GetComponent<Homing>().enabled);
        droppedToken.SendMessage("OnTriggerEnter", camera.GetComponent<Collider>());
        // 5 tokens × 2 + 1 bonus added to the 10 already saved.
        Assert.Equal(10 + 5 * 2 + 1, Globals.SaveData.NumOmnitrixTokens);
        // The event fires once the last pickup is taken, and again when everything is collected
        // with nothing left.
        Assert.Equal(1, retrieved);
        tracker.CollectAll();
        Assert.Equal(2, retrieved);
        // A new drone with an energy table is left in the scene when the next scene is loaded.
        new GameObject("Drone").AddComponent<SpawnPickupOnDestroy>().Set("m_table", Table((PickupType.OMNITRIX_ENERGY, 1f, 0, 0.2f))).Set("m_omnitrixEnergyPrefab", energy);
        SceneManager.LoadScene("test");   // the drone goes with the scene and drops nothing into the next
        EngineLoop.Frame();
        Assert.Null(Object.FindObjectOfType<OmnitrixEnergy>());
        Assert.DoesNotContain(LogRecorder.Lines, l => l.StartsWith("Exception"));
    }

    /// <summary>
    /// With a fixed seed, 4000 draws from a table of 0.2 energy and 0.3 tokens land close to those
    /// shares, and the other 0.5 is none.
    /// </summary>
    [Fact]
    public void LootTablesPickByWeightAndMayDropNothing()
    {
        World.Fresh();
        // The fixed seed gives the same draws on every run.
        UnityEngine.Random.InitState(5);
        var table = Table((PickupType.OMNITRIX_ENERGY, 0.2f, 0, 0.1f), (PickupType.OMNITRIX_TOKENS, 0.3f, 3, 0f));
        var counts = Enumerable.Range(0, 4000).Select(_ => table.SelectRandomPickup().Type).GroupBy(t => t).ToDictionary(g => g.Key, g => g.Count() / 4000f);
        // Precision 1 compares after rounding to one decimal place.
        Assert.Equal(0.2f, counts[PickupType.OMNITRIX_ENERGY], 1);
        Assert.Equal(0.3f, counts[PickupType.OMNITRIX_TOKENS], 1);
        // 1 − 0.2 − 0.3 = 0.5 of draws pick nothing.
        Assert.Equal(0.5f, counts[PickupType.NONE], 1);

        var grunt = new GameObject("Grunt");
        // An empty table never picks a pickup, so despawning drops nothing.
        grunt.AddComponent<SpawnPickupOnDespawned>().Set("m_table", Table()).Set("m_omnitrixTokenPrefab", PickupPrefab("Token", typeof(OmnitrixTokens)));
        PoolBoss.Despawn(grunt.transform);
        EngineLoop.Frame();
        Assert.Null(Object.FindObjectOfType<Collectible>());
    }
}
