-- Crafting: materials 1..20, crafted materials, gear of each station's bands, element rows, name titles.
-- Materials: names in the four languages; atk = cost base (craft cost = 5 x atk).
INSERT INTO gear (ID, name_en, name_cn, name_tw, name_jp, atk) VALUES
(1, 'Iron ore', '铁矿石', '鐵礦石', '鉄鉱石', 2),
(2, 'Copper ore', '铜矿石', '銅礦石', '銅鉱石', 2),
(3, 'Silver ore', '银矿石', '銀礦石', '銀鉱石', 4),
(4, 'Coal', '煤炭', '煤炭', '石炭', 1),
(5, 'Wood', '木材', '木材', '木材', 1),
(6, 'Hard wood', '硬木', '硬木', '堅い木', 2),
(7, 'Leather', '皮革', '皮革', '革', 2),
(8, 'Cloth', '布料', '布料', '布', 1),
(9, 'Thread', '线', '線', '糸', 1),
(10, 'Bone', '骨头', '骨頭', '骨', 1),
(11, 'Fang', '獠牙', '獠牙', '牙', 2),
(12, 'Feather', '羽毛', '羽毛', '羽根', 1),
(13, 'Herb', '草药', '草藥', '薬草', 1),
(14, 'Magic crystal', '魔法水晶', '魔法水晶', '魔法の水晶', 5),
(15, 'Fire stone', '火之石', '火之石', '火の石', 3),
(16, 'Ice stone', '冰之石', '冰之石', '氷の石', 3),
(17, 'Wind stone', '风之石', '風之石', '風の石', 3),
(18, 'Earth stone', '土之石', '土之石', '土の石', 3),
(19, 'Light stone', '光之石', '光之石', '光の石', 3),
(20, 'Dark stone', '暗之石', '暗之石', '闇の石', 3);

-- Texts of the craft window, the storage chest and the gear panel (380-383 are the panel's own).
INSERT INTO Language (ID, english, chinese, tw_chinese, japanese) VALUES
(3, 'One-handed', '单手', '單手', '片手'),
(4, 'Two-handed', '双手', '雙手', '両手'),
(5, 'Fire', '火', '火', '火'),
(6, 'Ice', '冰', '冰', '氷'),
(7, 'Wind', '风', '風', '風'),
(8, 'Earth', '土', '土', '土'),
(9, 'Light', '光', '光', '光'),
(10, 'Dark', '暗', '暗', '闇'),
(11, 'growth', '成长', '成長', '成長'),
(12, 'Attack skill', '攻击技能', '攻擊技能', '攻撃スキル'),
(13, 'Defence skill', '防御技能', '防禦技能', '防御スキル'),
(14, 'Support skill', '辅助技能', '輔助技能', '補助スキル'),
(15, 'Special skill', '特殊技能', '特殊技能', '特殊スキル'),
(16, 'Price ', '价格 ', '價格 ', '価格 '),
(17, 'Crafter', '制作者', '製作者', '製作者'),
(19, 'Upgrade', '升级', '升級', 'アップグレード'),
(21, 'Cost', '费用', '費用', '費用'),
(22, 'Details', '详情', '詳情', '詳細'),
(23, 'Nothing queued', '没有排队的物品', '沒有排隊的物品', '予定なし'),
(24, ' sets the work speed here.', '决定这里的工作速度。', '決定這裡的工作速度。', 'がここの作業速度を決める。'),
(25, 'Working here trains ', '在这里工作会提升', '在這裡工作會提升', 'ここで働くと上がる：'),
(26, 'Top level', '已满级', '已滿級', '最大レベル'),
(41, 'You have no assist items.', '你没有辅助道具。', '你沒有輔助道具。', '補助アイテムがない。'),
(45, 'Craft', '制作', '製作', '製作'),
(47, 'Failed', '失败', '失敗', '失敗'),
(55, 'Equipped', '已装备', '已裝備', '装備中'),
(58, 'The chest is empty.', '箱子是空的。', '箱子是空的。', '箱は空っぽだ。'),
(64, 'No gear fits this slot.', '没有适合这个位置的装备。', '沒有適合這個位置的裝備。', 'この枠に合う装備がない。'),
(65, 'No worker', '没有员工', '沒有員工', '従業員なし'),
(66, 'Place a worker at this station first.', '请先在这里安排一名员工。', '請先在這裡安排一名員工。', 'まず従業員をここに置こう。'),
(219, 'STR sets the forge''s speed, and forging trains it.', '力量决定锻造台的速度，锻造会提升力量。', '力量決定鍛造台的速度，鍛造會提升力量。', '力は鍛冶台の速さを決め、鍛冶で鍛えられる。'),
(220, 'DEX sets the work table''s speed, and handwork trains it.', '灵巧决定工作台的速度，手工会提升灵巧。', '靈巧決定工作台的速度，手工會提升靈巧。', '器用は作業台の速さを決め、手仕事で鍛えられる。'),
(221, 'INT sets the altar''s speed, and enchanting trains it.', '智力决定祭坛的速度，附魔会提升智力。', '智力決定祭壇的速度，附魔會提升智力。', '知力は祭壇の速さを決め、魔法付けで鍛えられる。'),
(222, 'VIT sets the furnace''s speed, and smelting trains it.', '耐力决定熔炉的速度，冶炼会提升耐力。', '耐力決定熔爐的速度，冶煉會提升耐力。', '体力は炉の速さを決め、精錬で鍛えられる。'),
(223, 'LUK brings critical blows and finds on adventures.', '幸运在冒险中带来暴击和收获。', '幸運在冒險中帶來暴擊和收穫。', '運は冒険で会心の一撃と発見を呼ぶ。'),
(224, 'Each craft or adventure costs the worker''s cost in gold.', '每次制作或冒险都要花费员工的费用。', '每次製作或冒險都要花費員工的費用。', '製作や冒険のたびに従業員の費用がかかる。'),
(225, 'Help', '说明', '說明', 'ヘルプ'),
(86, ' made ', '做出了', '做出了', 'が作った：'),
(87, ' enchanted ', '附魔了', '附魔了', 'が魔法をかけた：'),
(88, ' x ', '个', '個', '個の'),
(89, ' and ', '和', '和', 'と'),
(115, 'Nothing to show.', '没有可显示的东西。', '沒有可顯示的東西。', '表示するものがない。'),
(174, 'Not enough money.', '钱不够。', '錢不夠。', 'お金が足りない。'),
(287, 'Storage is full! The gear waits at its station.', '仓库满了！装备在工作台等着。', '倉庫滿了！裝備在工作台等著。', '倉庫がいっぱい！装備は作業台で待っている。'),
(288, 'A skill keeps this hand busy.', '技能占用了这只手。', '技能占用了這隻手。', 'スキルがこの手を使っている。'),
(309, 'Set auto', '设为自动', '設為自動', '自動にする'),
(310, 'Clear auto', '取消自动', '取消自動', '自動を解除'),
(314, 'HP', '体力', '體力', 'HP'),
(315, 'STR', '力量', '力量', '力'),
(316, 'DEX', '灵巧', '靈巧', '器用'),
(317, 'INT', '智力', '智力', '知力'),
(318, 'VIT', '耐力', '耐力', '体力'),
(319, 'LUK', '幸运', '幸運', '運'),
(323, 'DEF', '防御', '防禦', '防御'),
(324, 'ATK', '攻击', '攻擊', '攻撃'),
(380, 'Storage', '仓库', '倉庫', '倉庫'),
(381, 'Equip', '装备', '裝備', '装備する'),
(382, 'Close', '关闭', '關閉', '閉じる'),
(383, 'Auto', '自动', '自動', '自動');

-- Crafted materials (furnace 0, handwork 2) and assist items (701+): atk = cost base, lv = by-product.
INSERT INTO gear (ID, item_type, name_en, name_cn, name_tw, name_jp, detail_en, detail_cn, detail_tw, detail_jp,
 atk, lv, time, mat0, num0, mat1, num1) VALUES
(201, 0, 'Iron ingot', '铁锭', '鐵錠', '鉄インゴット', 'A bar of iron.', '一块铁锭。', '一塊鐵錠。', '鉄の延べ棒。', 4, 4, 10, 1, 2, 4, 1),
(202, 0, 'Copper ingot', '铜锭', '銅錠', '銅インゴット', 'A bar of copper.', '一块铜锭。', '一塊銅錠。', '銅の延べ棒。', 4, 4, 10, 2, 2, 4, 1),
(203, 0, 'Silver ingot', '银锭', '銀錠', '銀インゴット', 'A bar of silver.', '一块银锭。', '一塊銀錠。', '銀の延べ棒。', 8, 3, 30, 3, 2, 4, 2),
(271, 2, 'Leather strap', '皮带', '皮帶', '革ひも', 'A strong strap.', '一条结实的皮带。', '一條結實的皮帶。', '丈夫な革ひも。', 2, 9, 8, 7, 1, NULL, NULL),
(272, 2, 'Cloth roll', '布卷', '布捲', '布の巻物', 'A roll of cloth.', '一卷布。', '一捲布。', 'ひと巻きの布。', 2, 9, 8, 8, 2, 9, 1),
(701, 0, 'Torch', '火把', '火把', 'たいまつ', 'Lights the way on an adventure.', '冒险时照亮道路。', '冒險時照亮道路。', '冒険の道を照らす。', 2, 4, 10, 5, 1, 4, 1),
(702, 0, 'Herb pack', '药草包', '藥草包', '薬草パック', 'Heals a little on an adventure.', '冒险时恢复少许体力。', '冒險時恢復少許體力。', '冒険中に少し回復する。', 3, 13, 10, 13, 2, NULL, NULL);

-- Gear: forge (1) and handwork (2). atk = ATK (DEF for 501+), lv = growth level, grow_attr 0..5, hands 1/2 for weapons.
INSERT INTO gear (ID, item_type, name_en, name_cn, name_tw, name_jp, detail_en, detail_cn, detail_tw, detail_jp,
 atk, matk, lv, grow_attr, skill, price, time, hands, mat0, num0, mat1, num1) VALUES
(301, 1, 'Short sword', '短剑', '短劍', 'ショートソード', 'A light iron blade.', '轻巧的铁剑。', '輕巧的鐵劍。', '軽い鉄の剣。', 30, 10, 1, 1, 1, 120, 20, 1, 201, 2, NULL, NULL),
(302, 1, 'Iron axe', '铁斧', '鐵斧', '鉄の斧', 'A heavy axe for strong arms.', '需要臂力的重斧。', '需要臂力的重斧。', '力自慢の重い斧。', 45, 5, 1, 1, 1, 200, 30, 2, 201, 3, 6, 1),
(352, 1, 'Copper spear', '铜枪', '銅槍', '銅の槍', 'A long copper spear.', '一把长长的铜枪。', '一把長長的銅槍。', '長い銅の槍。', 40, 8, 1, 2, 1, 160, 25, 2, 202, 2, 5, 1),
(401, 2, 'Short bow', '短弓', '短弓', 'ショートボウ', 'A bow of hard wood.', '硬木做的弓。', '硬木做的弓。', '堅い木の弓。', 35, 5, 1, 2, 1, 150, 20, 2, 6, 2, 9, 1),
(451, 2, 'Oak staff', '橡木法杖', '橡木法杖', '樫の杖', 'A staff with a crystal.', '镶着水晶的法杖。', '鑲著水晶的法杖。', '水晶付きの杖。', 15, 40, 1, 3, 1, 150, 20, 1, 6, 1, 14, 1),
(501, 1, 'Iron shield', '铁盾', '鐵盾', '鉄の盾', 'A round iron shield.', '圆形的铁盾。', '圓形的鐵盾。', '丸い鉄の盾。', 20, 5, 1, 4, 101, 150, 25, 0, 201, 2, 7, 1),
(551, 2, 'Leather armour', '皮甲', '皮甲', '革の鎧', 'Light armour of leather.', '轻便的皮甲。', '輕便的皮甲。', '軽い革の鎧。', 25, 5, 1, 0, 101, 140, 20, 0, 271, 2, NULL, NULL),
(601, 2, 'Cloth hat', '布帽', '布帽', '布の帽子', 'A soft hat.', '一顶软帽。', '一頂軟帽。', '柔らかい帽子。', 12, 12, 1, 3, 101, 80, 15, 0, 272, 1, NULL, NULL);

-- Element rows for the magic altar (3): 1001 + (lv-1)*6 + element, paid with a crystal and that element's stone.
INSERT INTO gear (ID, item_type, name_en, name_cn, name_tw, name_jp, time, mat0, num0, mat1, num1) VALUES
(1001, 3, 'Fire', '火', '火', '火', 15, 14, 1, 15, 1),
(1002, 3, 'Ice', '冰', '冰', '氷', 15, 14, 1, 16, 1),
(1003, 3, 'Wind', '风', '風', '風', 15, 14, 1, 17, 1),
(1004, 3, 'Earth', '土', '土', '土', 15, 14, 1, 18, 1),
(1005, 3, 'Light', '光', '光', '光', 15, 14, 1, 19, 1),
(1006, 3, 'Dark', '暗', '暗', '闇', 15, 14, 1, 20, 1);

-- The skills crafted gear grants.
INSERT INTO Skill (ID, name_en, name_cn, name_tw, name_jp, detail_en, detail_cn, detail_tw, detail_jp, exp) VALUES
(1, 'Power strike', '强力一击', '強力一擊', 'パワーストライク', 'A strong blow.', '用力一击。', '用力一擊。', '力強い一撃。', 100),
(101, 'Guard', '格挡', '格擋', 'ガード', 'Blocks part of a blow.', '挡下部分伤害。', '擋下部分傷害。', '攻撃の一部を防ぐ。', 100);

-- Name titles: ATK 0 (best) .. 8, 9 below base, 10 below-base magic; MATK tier*6 + element.
INSERT INTO Nametitle (ID, ATK_en, ATK_cn, ATK_tw, ATK_jp, MATK_en, MATK_cn, MATK_tw, MATK_jp) VALUES
(0, 'Legendary', '传说的', '傳說的', '伝説の', 'Fire', '火', '火', '火の'),
(1, 'Heroic', '英雄的', '英雄的', '英雄の', 'Frost', '霜', '霜', '霜の'),
(2, 'Masterful', '大师级', '大師級', '名匠の', 'Breeze', '微风', '微風', 'そよ風の'),
(3, 'Superb', '卓越的', '卓越的', '見事な', 'Sand', '沙', '沙', '砂の'),
(4, 'Exquisite', '精致的', '精緻的', '精巧な', 'Glow', '微光', '微光', '微光の'),
(5, 'Fine', '优良的', '優良的', '上質な', 'Shade', '影', '影', '影の'),
(6, 'Sturdy', '坚固的', '堅固的', '頑丈な', 'Flame', '炎', '炎', '炎の'),
(7, 'Solid', '结实的', '結實的', '丈夫な', 'Ice', '冰', '冰', '氷の'),
(8, 'Plain', '普通的', '普通的', '普通の', 'Wind', '风', '風', '風の'),
(9, 'Crude', '粗糙的', '粗糙的', '粗末な', 'Stone', '石', '石', '石の'),
(10, 'Faint', '微弱的', '微弱的', 'かすかな', 'Light', '光', '光', '光の'),
(11, '', '', '', '', 'Dark', '暗', '暗', '闇の'),
(12, '', '', '', '', 'Blaze', '烈焰', '烈焰', '烈火の'),
(13, '', '', '', '', 'Glacier', '冰川', '冰川', '氷河の'),
(14, '', '', '', '', 'Gale', '疾风', '疾風', '疾風の'),
(15, '', '', '', '', 'Rock', '岩', '岩', '岩の'),
(16, '', '', '', '', 'Radiant', '辉光', '輝光', '輝きの'),
(17, '', '', '', '', 'Shadow', '暗影', '暗影', '暗黒の'),
(18, '', '', '', '', 'Inferno', '狱火', '獄火', '獄炎の'),
(19, '', '', '', '', 'Blizzard', '暴雪', '暴雪', '吹雪の'),
(20, '', '', '', '', 'Storm', '风暴', '風暴', '嵐の'),
(21, '', '', '', '', 'Quake', '震地', '震地', '地震の'),
(22, '', '', '', '', 'Holy', '神圣', '神聖', '聖なる'),
(23, '', '', '', '', 'Abyss', '深渊', '深淵', '深淵の'),
(24, '', '', '', '', 'Phoenix', '凤凰', '鳳凰', '不死鳥の'),
(25, '', '', '', '', 'Polar', '极寒', '極寒', '極寒の'),
(26, '', '', '', '', 'Tempest', '狂岚', '狂嵐', '暴風の'),
(27, '', '', '', '', 'Titan', '泰坦', '泰坦', '巨人の'),
(28, '', '', '', '', 'Solar', '太阳', '太陽', '太陽の'),
(29, '', '', '', '', 'Void', '虚空', '虛空', '虚無の');

-- A worker for the crafting stations.
INSERT INTO stuff (ID, name_en, name_cn, name_tw, name_jp, HP, STR, DEX, INT, VIT, LUK, detail_en, detail_cn, detail_tw, detail_jp,
 word0_en, word0_cn, word0_tw, word0_jp, word1_en, word1_cn, word1_tw, word1_jp, word2_en, word2_cn, word2_tw, word2_jp) VALUES
(40, 'Brann', '布兰', '布蘭', 'ブラン', 40, 8, 6, 6, 8, 5, 'A smith who likes every station.', '喜欢每个工作台的铁匠。', '喜歡每個工作台的鐵匠。', 'どの作業台も好きな鍛冶屋。',
 'The fire is just right.', '火候正好。', '火候正好。', '火加減はちょうどいい。',
 'One more blade!', '再来一把剑！', '再來一把劍！', 'もう一本打つぞ！',
 'My arms are sore.', '手臂好酸。', '手臂好痠。', '腕が痛い。');
