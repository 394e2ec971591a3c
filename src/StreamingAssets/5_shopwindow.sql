-- The shop window: stations and chests for sale, boss skills, the station tiers with their
-- upgrade costs, and the texts these windows show.
-- 0-4 stations (price x copies owned + 1), 5 a new chest, 6 a chest upgrade (x level + 1), 7 sold out.
INSERT INTO Shop_item_purchase (ID, name_en, name_cn, name_tw, name_jp, detail_en, detail_cn, detail_tw, detail_jp, price) VALUES
(0, 'Furnace', '熔炉', '熔爐', '炉', 'Smelts ore into metal.', '把矿石炼成金属。', '把礦石煉成金屬。', '鉱石を金属に精錬する。', 300),
(1, 'Forge', '锻造台', '鍛造台', '鍛冶台', 'Forges weapons and armour.', '锻造武器和防具。', '鍛造武器和防具。', '武器と防具を鍛える。', 300),
(2, 'Work table', '工作台', '工作台', '作業台', 'A table for fine handwork.', '用于精细手工的桌子。', '用於精細手工的桌子。', '細かい手仕事の台。', 200),
(3, 'Magic altar', '魔法祭坛', '魔法祭壇', '魔法の祭壇', 'Enchants gear.', '为装备附魔。', '為裝備附魔。', '装備に魔法をかける。', 500),
(4, 'Stable', '马厩', '馬廄', '厩舎', 'Sends a worker on adventures.', '派员工去冒险。', '派員工去冒險。', '従業員を冒険に出す。', 300),
(5, 'Chest', '箱子', '箱子', '箱', 'Holds 10 more gear.', '多放10件装备。', '多放10件裝備。', '装備が10個多く入る。', 100),
(6, 'Bigger chest', '加大箱子', '加大箱子', '大きな箱', 'Holds 10 more gear.', '多放10件装备。', '多放10件裝備。', '装備が10個多く入る。', 200),
(7, 'Sold out', '已售罄', '已售罄', '売り切れ', 'You own them all.', '你已全部拥有。', '你已全部擁有。', 'すべて持っている。', 0);

-- Group g (0 cost, 1 speed, 2 luck, 3 price, 4 queue) tier t at g*4+t; 20 renaming; 21 auto craft.
INSERT INTO Skill_boss (ID, name_en, name_cn, name_tw, name_jp, detail_en, detail_cn, detail_tw, detail_jp, price) VALUES
(0, 'Thrift I', '节俭 I', '節儉 I', '倹約 I', 'Crafting costs 10% less.', '制作费用减少10%。', '製作費用減少10%。', '製作費が10%減る。', 300),
(1, 'Thrift II', '节俭 II', '節儉 II', '倹約 II', 'Crafting costs 20% less.', '制作费用减少20%。', '製作費用減少20%。', '製作費が20%減る。', 800),
(2, 'Thrift III', '节俭 III', '節儉 III', '倹約 III', 'Crafting costs 30% less.', '制作费用减少30%。', '製作費用減少30%。', '製作費が30%減る。', 2000),
(3, 'Thrift IV', '节俭 IV', '節儉 IV', '倹約 IV', 'Crafting costs half.', '制作费用减半。', '製作費用減半。', '製作費が半分になる。', 5000),
(4, 'Quick hands I', '巧手 I', '巧手 I', '早業 I', 'Crafting takes 10% less time.', '制作时间减少10%。', '製作時間減少10%。', '製作時間が10%減る。', 300),
(5, 'Quick hands II', '巧手 II', '巧手 II', '早業 II', 'Crafting takes 20% less time.', '制作时间减少20%。', '製作時間減少20%。', '製作時間が20%減る。', 800),
(6, 'Quick hands III', '巧手 III', '巧手 III', '早業 III', 'Crafting takes 30% less time.', '制作时间减少30%。', '製作時間減少30%。', '製作時間が30%減る。', 2000),
(7, 'Quick hands IV', '巧手 IV', '巧手 IV', '早業 IV', 'Crafting takes half the time.', '制作时间减半。', '製作時間減半。', '製作時間が半分になる。', 5000),
(8, 'Lucky touch I', '幸运 I', '幸運 I', '幸運 I', 'Fine gear comes more often.', '更常做出好装备。', '更常做出好裝備。', '良い装備ができやすい。', 300),
(9, 'Lucky touch II', '幸运 II', '幸運 II', '幸運 II', 'Fine gear comes more often.', '更常做出好装备。', '更常做出好裝備。', '良い装備ができやすい。', 800),
(10, 'Lucky touch III', '幸运 III', '幸運 III', '幸運 III', 'Fine gear comes more often.', '更常做出好装备。', '更常做出好裝備。', '良い装備ができやすい。', 2000),
(11, 'Lucky touch IV', '幸运 IV', '幸運 IV', '幸運 IV', 'Fine gear comes more often.', '更常做出好装备。', '更常做出好裝備。', '良い装備ができやすい。', 5000),
(12, 'Salesman I', '推销 I', '推銷 I', '商才 I', 'Gear sells for 10% more.', '装备售价提高10%。', '裝備售價提高10%。', '装備が10%高く売れる。', 300),
(13, 'Salesman II', '推销 II', '推銷 II', '商才 II', 'Gear sells for 20% more.', '装备售价提高20%。', '裝備售價提高20%。', '装備が20%高く売れる。', 800),
(14, 'Salesman III', '推销 III', '推銷 III', '商才 III', 'Gear sells for 30% more.', '装备售价提高30%。', '裝備售價提高30%。', '装備が30%高く売れる。', 2000),
(15, 'Salesman IV', '推销 IV', '推銷 IV', '商才 IV', 'Gear sells for 50% more.', '装备售价提高50%。', '裝備售價提高50%。', '装備が50%高く売れる。', 5000),
(16, 'Long queue I', '排程 I', '排程 I', '予約 I', 'Queue 2 more crafts.', '可多排队2件制作。', '可多排隊2件製作。', '製作をあと2件予約できる。', 300),
(17, 'Long queue II', '排程 II', '排程 II', '予約 II', 'Queue 4 more crafts.', '可多排队4件制作。', '可多排隊4件製作。', '製作をあと4件予約できる。', 800),
(18, 'Long queue III', '排程 III', '排程 III', '予約 III', 'Queue 6 more crafts.', '可多排队6件制作。', '可多排隊6件製作。', '製作をあと6件予約できる。', 2000),
(19, 'Long queue IV', '排程 IV', '排程 IV', '予約 IV', 'Queue 8 more crafts.', '可多排队8件制作。', '可多排隊8件製作。', '製作をあと8件予約できる。', 5000),
(20, 'Name tags', '名牌', '名牌', '名札', 'Rename your workers.', '可以给员工改名。', '可以給員工改名。', '従業員の名前を変えられる。', 500),
(21, 'Auto craft', '自动制作', '自動製作', '自動製作', 'Stations craft on their own.', '工作台自动制作。', '工作台自動製作。', '作業台が自動で製作する。', 1500);

-- Station tiers 1101 + ItemCode*4 + level: level 0 as bought, 1 the first upgrade, 2 and 3 the two
-- upgrades after it. Upgrade rows: price = money, mat/num = three materials (gear 1..20).
INSERT INTO gear (ID, name_en, name_cn, name_tw, name_jp, detail_en, detail_cn, detail_tw, detail_jp, price, mat0, num0, mat1, num1, mat2, num2) VALUES
(1101, 'Furnace', '熔炉', '熔爐', '炉', '', '', '', '', NULL, NULL, NULL, NULL, NULL, NULL, NULL),
(1102, 'Good furnace', '好熔炉', '好熔爐', '良い炉', 'Better work, more training.', '成品更好，锻炼更多。', '成品更好，鍛鍊更多。', '出来が良く、よく鍛えられる。', 500, 1, 5, 4, 5, 5, 3),
(1103, 'Blast furnace', '高炉', '高爐', '高炉', 'Higher best quality.', '最高品质更高。', '最高品質更高。', '最高品質が上がる。', 1500, 1, 10, 4, 10, 15, 2),
(1104, 'Rune furnace', '符文熔炉', '符文熔爐', 'ルーンの炉', 'Higher lowest quality.', '最低品质更高。', '最低品質更高。', '最低品質が上がる。', 1500, 3, 5, 4, 10, 14, 2),
(1105, 'Forge', '锻造台', '鍛造台', '鍛冶台', '', '', '', '', NULL, NULL, NULL, NULL, NULL, NULL, NULL),
(1106, 'Good forge', '好锻造台', '好鍛造台', '良い鍛冶台', 'Better work, more training.', '成品更好，锻炼更多。', '成品更好，鍛鍊更多。', '出来が良く、よく鍛えられる。', 500, 1, 5, 2, 5, 5, 3),
(1107, 'Great forge', '大锻造台', '大鍛造台', '大鍛冶台', 'Higher best quality.', '最高品质更高。', '最高品質更高。', '最高品質が上がる。', 1500, 1, 10, 2, 10, 15, 2),
(1108, 'Star forge', '星辰锻造台', '星辰鍛造台', '星の鍛冶台', 'Higher lowest quality.', '最低品质更高。', '最低品質更高。', '最低品質が上がる。', 1500, 3, 5, 6, 5, 14, 2),
(1109, 'Work table', '工作台', '工作台', '作業台', '', '', '', '', NULL, NULL, NULL, NULL, NULL, NULL, NULL),
(1110, 'Good work table', '好工作台', '好工作台', '良い作業台', 'Better work, more training.', '成品更好，锻炼更多。', '成品更好，鍛鍊更多。', '出来が良く、よく鍛えられる。', 500, 5, 5, 7, 3, 9, 3),
(1111, 'Master''s table', '大师工作台', '大師工作台', '名匠の作業台', 'Higher best quality.', '最高品质更高。', '最高品質更高。', '最高品質が上がる。', 1500, 6, 5, 7, 5, 10, 5),
(1112, 'Artisan''s table', '工匠工作台', '工匠工作台', '職人の作業台', 'Higher lowest quality.', '最低品质更高。', '最低品質更高。', '最低品質が上がる。', 1500, 8, 5, 9, 5, 12, 5),
(1113, 'Magic altar', '魔法祭坛', '魔法祭壇', '魔法の祭壇', '', '', '', '', NULL, NULL, NULL, NULL, NULL, NULL, NULL),
(1114, 'Good altar', '好祭坛', '好祭壇', '良い祭壇', 'Better work, more training.', '成品更好，锻炼更多。', '成品更好，鍛鍊更多。', '出来が良く、よく鍛えられる。', 500, 13, 5, 14, 2, 5, 3),
(1115, 'Sun altar', '太阳祭坛', '太陽祭壇', '太陽の祭壇', 'Higher best quality.', '最高品质更高。', '最高品質更高。', '最高品質が上がる。', 1500, 14, 3, 19, 2, 13, 5),
(1116, 'Moon altar', '月亮祭坛', '月亮祭壇', '月の祭壇', 'Higher lowest quality.', '最低品质更高。', '最低品質更高。', '最低品質が上がる。', 1500, 14, 3, 20, 2, 11, 5),
(1117, 'Stable', '马厩', '馬廄', '厩舎', '', '', '', '', NULL, NULL, NULL, NULL, NULL, NULL, NULL),
(1118, 'Good stable', '好马厩', '好馬廄', '良い厩舎', 'Better adventure rewards.', '冒险收获更好。', '冒險收穫更好。', '冒険の成果が良くなる。', 500, 5, 5, 13, 5, 7, 3),
(1119, 'Big stable', '大马厩', '大馬廄', '大きな厩舎', 'Better adventure rewards.', '冒险收获更好。', '冒險收穫更好。', '冒険の成果が良くなる。', 1500, 6, 5, 13, 10, 7, 5),
(1120, 'Royal stable', '皇家马厩', '皇家馬廄', '王家の厩舎', 'Better adventure rewards.', '冒险收获更好。', '冒險收穫更好。', '冒険の成果が良くなる。', 1500, 5, 10, 12, 5, 8, 5);

-- Tutorial pages 12 (step 5: buy the stable) and 13 (shown when it is bought).
INSERT INTO tutorial (ID, english, chinese, tw_chinese, japanese) VALUES
(12, 'Open the shop and buy a stable.', '打开商店买一个马厩。', '打開商店買一個馬廄。', 'ショップで厩舎を買おう。'),
(13, 'Now press Move to arrange your shop.', '现在按“移动”来布置商店。', '現在按「移動」來佈置商店。', '「移動」で店を並べ替えよう。');

-- The window's tabs (its close and upgrade buttons show Language 382 and 19).
INSERT INTO Language (ID, english, chinese, tw_chinese, japanese) VALUES
(350, 'Stations', '工作台', '工作台', '作業台'),
(351, 'Boss skills', '店主技能', '店主技能', '店主スキル'),
(352, 'Decorations', '装饰', '裝飾', '飾り付け');
